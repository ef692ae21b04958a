// Stand-in for the Unity engine: the engine's own part that Unity does for every script. Awake when a
// component is added, Start once before its first Update, Update each frame on active objects,
// Invoke and InvokeRepeating by method name, coroutines, and pending scene loads.
// Engine.Step is this stand-in's own call, not a Unity API: it advances one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Invocation
		{
			public MonoBehaviour owner;
			public string methodName;
			public double due;
			public float repeatRate;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static double now;

		/// <summary>
		/// Advances one frame of deltaTime seconds: Start, Update, due invokes, due coroutines, then
		/// pending scene loads.
		/// </summary>
		public static void Step (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			now += deltaTime;
			Time.time = (float) now;
			Time.frameCount++;

			List<MonoBehaviour> scripts = activeScripts();
			foreach (MonoBehaviour script in scripts)
				if (!script.started && alive(script))
				{
					script.started = true;
					sendMessage(script, "Start");
				}
			foreach (MonoBehaviour script in scripts)
				if (alive(script) && script.gameObject.activeInHierarchy) sendMessage(script, "Update");

			foreach (Invocation invocation in invocations.ToArray())
			{
				while (alive(invocation.owner) && invocation.due <= now + 1e-6)
				{
					if (invocation.repeatRate < 0f) invocations.Remove(invocation);
					else invocation.due += invocation.repeatRate;
					call(invocation.owner, invocation.methodName, true);
					if (invocation.repeatRate < 0f) break;
				}
				if (!alive(invocation.owner)) invocations.Remove(invocation);
			}

			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (!alive(coroutine.owner)) coroutines.Remove(coroutine);
				else if (coroutine.resumeFrame < Time.frameCount && coroutine.resumeTime <= now + 1e-6) advance(coroutine);
			}

			foreach (AsyncOperation load in loads.ToArray())
				load.advance();
		}

		static List<MonoBehaviour> activeScripts ()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject gameObject in objects.ToArray())
				if (gameObject.activeInHierarchy)
					foreach (Component component in gameObject.componentList)
						if (component is MonoBehaviour) scripts.Add((MonoBehaviour) component);
			return scripts;
		}

		static bool alive (MonoBehaviour script)
		{
			return !script.destroyed && !script.gameObject.destroyed;
		}

		internal static void sendMessage (MonoBehaviour script, string methodName)
		{
			call(script, methodName, false);
		}

		static void call (MonoBehaviour script, string methodName, bool required)
		{
			for (Type type = script.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (method == null) continue;
				try
				{
					method.Invoke(script, null);
				}
				catch (TargetInvocationException e)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
				return;
			}
			if (required) throw new MissingMethodException(script.GetType().Name, methodName);
		}

		internal static void invoke (MonoBehaviour owner, string methodName, float time, float repeatRate)
		{
			invocations.Add(new Invocation { owner = owner, methodName = methodName, due = now + time, repeatRate = repeatRate });
		}

		/// <summary>
		/// Runs the routine to its first yield at once; null resumes it next frame, WaitForSeconds
		/// after that much game time.
		/// </summary>
		internal static Coroutine startCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(coroutine);
			advance(coroutine);
			return coroutine;
		}

		static void advance (Coroutine coroutine)
		{
			if (!coroutine.routine.MoveNext())
			{
				coroutines.Remove(coroutine);
				return;
			}
			coroutine.resumeFrame = Time.frameCount;
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.resumeTime = now + (wait != null ? wait.seconds : 0f);
		}

		internal static void destroy (Object obj)
		{
			if (obj == null || obj.destroyed) return;
			obj.destroyed = true;
			GameObject gameObject = obj as GameObject;
			if (gameObject != null)
			{
				objects.Remove(gameObject);
				foreach (Transform child in gameObject.transform) destroy(child.gameObject);
				gameObject.transform.SetParent(null);
				foreach (Component component in gameObject.componentList) component.destroyed = true;
			}
			else if (obj is Component)
			{
				((Component) obj).gameObject.componentList.Remove((Component) obj);
			}
		}

		/// <summary>
		/// Destroys every object of the scene before, as a Single-mode scene load does.
		/// </summary>
		internal static void unloadScene ()
		{
			foreach (GameObject gameObject in objects.ToArray()) destroy(gameObject);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static int frameCount;
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Debug
	{
		/// <summary>
		/// The game's log goes to standard error, apart from what a program prints itself.
		/// </summary>
		public static void Log (object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		/// <summary>
		/// An int from min up to max, max excluded.
		/// </summary>
		public static int Range (int min, int max)
		{
			return min >= max ? min : generator.Next(min, max);
		}
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll ()
		{
			ints.Clear();
		}
	}
}
