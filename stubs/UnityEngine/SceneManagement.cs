// Stand-in for the Unity engine: scene loading by name. No scenes are written, so a load makes that
// name the active scene and, in Single mode, destroys the objects of the scene before; an async load
// reports progress over a few frames, then isDone.
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal string sceneName;
		internal SceneManagement.LoadSceneMode mode;

		public float progress { get; private set; }
		public bool isDone { get; private set; }

		internal void advance ()
		{
			if (progress < 0.9f)
			{
				progress = Mathf.Min(0.9f, progress + 0.3f);
				return;
			}
			Engine.loads.Remove(this);
			SceneManagement.SceneManager.load(sceneName, mode);
			progress = 1f;
			isDone = true;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single,
		Additive
	}

	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		static string activeScene = string.Empty;

		public static Scene GetActiveScene ()
		{
			return new Scene { name = activeScene };
		}

		public static void LoadScene (string sceneName)
		{
			load(sceneName, LoadSceneMode.Single);
		}

		public static AsyncOperation LoadSceneAsync (string sceneName, LoadSceneMode mode)
		{
			AsyncOperation operation = new AsyncOperation { sceneName = sceneName, mode = mode };
			Engine.loads.Add(operation);
			return operation;
		}

		internal static void load (string sceneName, LoadSceneMode mode)
		{
			if (mode == LoadSceneMode.Single)
			{
				Engine.unloadScene();
				activeScene = sceneName;
			}
		}
	}
}
