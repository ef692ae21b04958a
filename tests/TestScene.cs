using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The game keeps static state (GateManager, GameManager, the engine's scene): one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and the game's statics as a fresh start leaves them.
/// </summary>
public abstract class TestScene
{
	protected TestScene ()
	{
		SceneManager.LoadScene("Test");
		PlayerPrefs.DeleteAll();
		GameManager.airport = Airport.KingstonJamaica;
		GameManager.gameMode = GameMode.continuousPlay;
		GameManager.forMobile = false;
		GameManager.fullMobileVersion = false;
		GateManager.waitingAircraftSingleApron.Clear();
		GateManager.initialize();
	}

	protected static void Run (float seconds, float deltaTime = 0.02f)
	{
		for (float t = 0f; t < seconds - 1e-4f; t += deltaTime) Engine.Step(deltaTime);
	}

	protected static GameObject Inactive (string name)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.SetActive(false);
		return gameObject;
	}

	/// <summary>
	/// A UI panel with the named child items, each with a RectTransform and a Text.
	/// </summary>
	protected static GameObject Screen (params string[] items)
	{
		GameObject screen = new GameObject("Canvas", typeof(RectTransform));
		foreach (string item in items)
			new GameObject(item, typeof(RectTransform), typeof(Text)).transform.SetParent(screen.transform);
		return screen;
	}
}
