/*
 * Drives the game-mode menu: each select method stores the chosen mode in GameManager.gameMode and
 * starts a coroutine that shows the loading panel, picks a scene from GameManager.airport and
 * loads it asynchronously while filling the loading bar. The four traffic modes share one
 * airport-to-scene table, and the two fire modes share another in which each scene is named after
 * the airport. Loading in Single mode replaces the current scenes, this menu included.
 * selectChooseTrafficPattern loads its scene directly with no loading panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIControl_ChooseGameMode : MonoBehaviour
{
	/// <summary>
	/// Loading panel, activated when any mode's load begins.
	/// </summary>
	public GameObject LoadingScene;
	public Image LoadingBar;
	/// <summary>
	/// Holds the load started by whichever coroutine ran last; every coroutine writes and polls
	/// this same field.
	/// </summary>
	private AsyncOperation async;

	public GameObject m100Button;
	public GameObject ttButton;

	void Start ()
	{
		// The two mode buttons are only ever switched on here, so for Castlegar they keep whatever
		// active state the scene gives them.
		if (GameManager.airport != Airport.Castlegar)
		{
			m100Button.SetActive(true);
			ttButton.SetActive(true);
		}
	}
	
	public void selectChooseTrafficPattern ()
	{
		// Unlike the mode buttons, this leaves gameMode unchanged and shows no loading bar.
		SceneManager.LoadScene("ChooseTrafficPattern");
	}

	public void selectContinuousPlay ()
	{
		// The mode is stored before loading starts, so it is already set when the new scene
		// begins.
		GameManager.gameMode = GameMode.continuousPlay;
		StartCoroutine (ContinuousPlayCoroutine ());
	}
	
	/// <summary>
	/// Runs across frames; Unity resumes it after each yield until the loop ends.
	/// </summary>
	IEnumerator ContinuousPlayCoroutine ()
	{
		LoadingScene.SetActive(true);
		
		// Airport-to-scene table for the traffic modes: for example KingstonJamaica loads
		// LondonCity and Castlegar loads JFK; the same table appears in the building-traffic,
		// time-trial and move-100 coroutines.
		switch (GameManager.airport)
		{
		case Airport.KingstonJamaica:
			async = SceneManager.LoadSceneAsync("LondonCity", LoadSceneMode.Single);
			break;
		case Airport.TorontoIsland:
			async = SceneManager.LoadSceneAsync("Chicago", LoadSceneMode.Single);
			break;
		case Airport.RockyMountain:
			async = SceneManager.LoadSceneAsync("Miami", LoadSceneMode.Single);
			break;
		case Airport.LaGuardia:
			async = SceneManager.LoadSceneAsync("Toronto", LoadSceneMode.Single);
			break;
		case Airport.Vancouver:
			async = SceneManager.LoadSceneAsync("Lukla", LoadSceneMode.Single);
			break;
		case Airport.Castlegar:
			async = SceneManager.LoadSceneAsync("JFK", LoadSceneMode.Single);
			break;
		case Airport.LosAngeles:
			async = SceneManager.LoadSceneAsync("HongKong", LoadSceneMode.Single);
			break;
		case Airport.Boston:
			async = SceneManager.LoadSceneAsync("SanFrancisco", LoadSceneMode.Single);
			break;
		}


		// progress runs from 0 toward 1 and is copied to the bar once per frame until the load
		// reports done.
		LoadingBar.fillAmount = 0;	
		// isDone turns true once the load finishes, which ends the coroutine.
		while( !async.isDone ) 
		{
			LoadingBar.fillAmount = async.progress;
			// Yielding null resumes this loop on the next frame.
			yield return null;
		}
	}

	public void selectBuildingTraffic ()
	{
		// Same flow as continuous play; only the stored mode differs.
		GameManager.gameMode = GameMode.buildingTraffic;
		StartCoroutine (BuildingTrafficCoroutine ());
	}
	
	/// <summary>
	/// Same steps and scene table as ContinuousPlayCoroutine.
	/// </summary>
	IEnumerator BuildingTrafficCoroutine ()
	{
		LoadingScene.SetActive(true);
		
		switch (GameManager.airport)
		{
		case Airport.KingstonJamaica:
			async = SceneManager.LoadSceneAsync("LondonCity", LoadSceneMode.Single);
			break;
		case Airport.TorontoIsland:
			async = SceneManager.LoadSceneAsync("Chicago", LoadSceneMode.Single);
			break;
		case Airport.RockyMountain:
			async = SceneManager.LoadSceneAsync("Miami", LoadSceneMode.Single);
			break;
		case Airport.LaGuardia:
			async = SceneManager.LoadSceneAsync("Toronto", LoadSceneMode.Single);
			break;
		case Airport.Vancouver:
			async = SceneManager.LoadSceneAsync("Lukla", LoadSceneMode.Single);
			break;
		case Airport.Castlegar:
			async = SceneManager.LoadSceneAsync("JFK", LoadSceneMode.Single);
			break;
		case Airport.LosAngeles:
			async = SceneManager.LoadSceneAsync("HongKong", LoadSceneMode.Single);
			break;
		case Airport.Boston:
			async = SceneManager.LoadSceneAsync("SanFrancisco", LoadSceneMode.Single);
			break;
		}

		LoadingBar.fillAmount = 0;	
		while( !async.isDone ) 
		{
			LoadingBar.fillAmount = async.progress;
			yield return null;
		}
	}

	public void selectTimeTrial ()
	{
		// Only the stored mode differs from continuous play; the scene table is identical.
		GameManager.gameMode = GameMode.timeTrial;
		StartCoroutine (TimeTrialCoroutine ());
	}
	
	IEnumerator TimeTrialCoroutine ()
	{
		LoadingScene.SetActive(true);
		
		switch (GameManager.airport)
		{
		case Airport.KingstonJamaica:
			async = SceneManager.LoadSceneAsync("LondonCity", LoadSceneMode.Single);
			break;
		case Airport.TorontoIsland:
			async = SceneManager.LoadSceneAsync("Chicago", LoadSceneMode.Single);
			break;
		case Airport.RockyMountain:
			async = SceneManager.LoadSceneAsync("Miami", LoadSceneMode.Single);
			break;
		case Airport.LaGuardia:
			async = SceneManager.LoadSceneAsync("Toronto", LoadSceneMode.Single);
			break;
		case Airport.Vancouver:
			async = SceneManager.LoadSceneAsync("Lukla", LoadSceneMode.Single);
			break;
		case Airport.Castlegar:
			async = SceneManager.LoadSceneAsync("JFK", LoadSceneMode.Single);
			break;
		case Airport.LosAngeles:
			async = SceneManager.LoadSceneAsync("HongKong", LoadSceneMode.Single);
			break;
		case Airport.Boston:
			async = SceneManager.LoadSceneAsync("SanFrancisco", LoadSceneMode.Single);
			break;
		}

		LoadingBar.fillAmount = 0;	
		while( !async.isDone ) 
		{
			LoadingBar.fillAmount = async.progress;
			yield return null;
		}
	}

	public void selectMove100 ()
	{
		// Stores move100; loading then follows the shared traffic-mode table.
		GameManager.gameMode = GameMode.move100;
		StartCoroutine (Move100Coroutine ());
	}
	
	IEnumerator Move100Coroutine ()
	{
		LoadingScene.SetActive(true);
		
		switch (GameManager.airport)
		{
		case Airport.KingstonJamaica:
			async = SceneManager.LoadSceneAsync("LondonCity", LoadSceneMode.Single);
			break;
		case Airport.TorontoIsland:
			async = SceneManager.LoadSceneAsync("Chicago", LoadSceneMode.Single);
			break;
		case Airport.RockyMountain:
			async = SceneManager.LoadSceneAsync("Miami", LoadSceneMode.Single);
			break;
		case Airport.LaGuardia:
			async = SceneManager.LoadSceneAsync("Toronto", LoadSceneMode.Single);
			break;
		case Airport.Vancouver:
			async = SceneManager.LoadSceneAsync("Lukla", LoadSceneMode.Single);
			break;
		case Airport.Castlegar:
			async = SceneManager.LoadSceneAsync("JFK", LoadSceneMode.Single);
			break;
		case Airport.LosAngeles:
			async = SceneManager.LoadSceneAsync("HongKong", LoadSceneMode.Single);
			break;
		case Airport.Boston:
			async = SceneManager.LoadSceneAsync("SanFrancisco", LoadSceneMode.Single);
			break;
		}

		LoadingBar.fillAmount = 0;	
		while( !async.isDone ) 
		{
			LoadingBar.fillAmount = async.progress;
			yield return null;
		}
	}

	public void selectFire()
	{
		// Fire modes load a scene named after the airport itself rather than the traffic-mode
		// scene.
		GameManager.gameMode = GameMode.fire;
		StartCoroutine(FireCoroutine());
	}


	/// <summary>
	/// Shows the panel, then loads the airport-named scene and tracks its progress.
	/// </summary>
	IEnumerator FireCoroutine()
	{
		LoadingScene.SetActive(true);

		// Table for the fire modes: each Airport value maps to the scene with its own name, such
		// as Boston to Boston.
		switch (GameManager.airport)
		{
		case Airport.KingstonJamaica:
			async = SceneManager.LoadSceneAsync("KingstonJamaica", LoadSceneMode.Single);
			break;
		case Airport.TorontoIsland:
			async = SceneManager.LoadSceneAsync("TorontoIsland", LoadSceneMode.Single);
			break;
		case Airport.RockyMountain:
			async = SceneManager.LoadSceneAsync("RockyMountain", LoadSceneMode.Single);
			break;
		case Airport.LaGuardia:
			async = SceneManager.LoadSceneAsync("LaGuardia", LoadSceneMode.Single);
			break;
		case Airport.Vancouver:
			async = SceneManager.LoadSceneAsync("Vancouver", LoadSceneMode.Single);
			break;
		case Airport.Castlegar:
			async = SceneManager.LoadSceneAsync("Castlegar", LoadSceneMode.Single);
			break;
		case Airport.LosAngeles:
			async = SceneManager.LoadSceneAsync("LosAngeles", LoadSceneMode.Single);
			break;
		case Airport.Boston:
			async = SceneManager.LoadSceneAsync("Boston", LoadSceneMode.Single);
			break;
		}
		
		LoadingBar.fillAmount = 0;	
		while( !async.isDone )
		{
			LoadingBar.fillAmount = async.progress;
			yield return null;
		}
	}

	public void selectLargeFire()
	{
		// Differs from selectFire only in the mode stored; both load the same airport-named scene.
		GameManager.gameMode = GameMode.largeFire;
		StartCoroutine(LargeFireCoroutine());
	}
	
	
	IEnumerator LargeFireCoroutine()
	{
		LoadingScene.SetActive(true);
		
		switch (GameManager.airport)
		{
		case Airport.KingstonJamaica:
			async = SceneManager.LoadSceneAsync("KingstonJamaica", LoadSceneMode.Single);
			break;
		case Airport.TorontoIsland:
			async = SceneManager.LoadSceneAsync("TorontoIsland", LoadSceneMode.Single);
			break;
		case Airport.RockyMountain:
			async = SceneManager.LoadSceneAsync("RockyMountain", LoadSceneMode.Single);
			break;
		case Airport.LaGuardia:
			async = SceneManager.LoadSceneAsync("LaGuardia", LoadSceneMode.Single);
			break;
		case Airport.Vancouver:
			async = SceneManager.LoadSceneAsync("Vancouver", LoadSceneMode.Single);
			break;
		case Airport.Castlegar:
			async = SceneManager.LoadSceneAsync("Castlegar", LoadSceneMode.Single);
			break;
		case Airport.LosAngeles:
			async = SceneManager.LoadSceneAsync("LosAngeles", LoadSceneMode.Single);
			break;
		case Airport.Boston:
			async = SceneManager.LoadSceneAsync("Boston", LoadSceneMode.Single);
			break;
		}
		
		// The bar resets to 0 before polling so a leftover fill is not shown at the start.
		LoadingBar.fillAmount = 0;	
		while( !async.isDone )
		{
			LoadingBar.fillAmount = async.progress;
			yield return null;
		}
	}
}
