/*
 * Tests the menu screens: the game mode picker, the limited version offer, the tutorial and the
 * phone layouts. Each screen is a new GameObject with its script added and its fields set to fresh
 * objects. Results are read from GameManager's statics, PlayerPrefs and the active scene name. An
 * asynchronous load's progress steps 0.3 at a time up to 0.9 and only switches the scene on the
 * advance after that, so tests run a few frames before checking the scene.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : TestScene
{
	static string ActiveScene
	{
		get { return SceneManager.GetActiveScene().name; }
	}

	UIControl_ChooseGameMode ChooseGameModeScreen ()
	{
		// The loading panel and both mode buttons start inactive, so the assertions see what the
		// screen itself switches on.
		UIControl_ChooseGameMode screen = new GameObject("Canvas").AddComponent<UIControl_ChooseGameMode>();
		screen.LoadingScene = Inactive("LoadingScene");
		screen.LoadingBar = new GameObject("LoadingBar").AddComponent<Image>();
		screen.m100Button = Inactive("Move100");
		screen.ttButton = Inactive("TimeTrial");
		return screen;
	}

	[Fact]
	public void EachModeButtonSetsTheModeFillsTheBarAndLoadsTheAirportsScene ()
	{
		GameManager.airport = Airport.TorontoIsland;
		// Each button sets its mode; with TorontoIsland the four regular modes load "Chicago", and
		// the two fire modes load "TorontoIsland".
		var buttons = new (Action<UIControl_ChooseGameMode> press, GameMode mode, string scene)[]
		{
			(s => s.selectContinuousPlay(), GameMode.continuousPlay, "Chicago"),
			(s => s.selectBuildingTraffic(), GameMode.buildingTraffic, "Chicago"),
			(s => s.selectTimeTrial(), GameMode.timeTrial, "Chicago"),
			(s => s.selectMove100(), GameMode.move100, "Chicago"),
			(s => s.selectFire(), GameMode.fire, "TorontoIsland"),
			(s => s.selectLargeFire(), GameMode.largeFire, "TorontoIsland"),
		};
		foreach (var button in buttons)
		{
			// Reloading the picker scene each round resets the active scene name and removes the
			// previous round's screen.
			SceneManager.LoadScene("ChooseGameMode");
			UIControl_ChooseGameMode screen = ChooseGameModeScreen();
			Engine.Step(0.02f);
			Assert.True(screen.m100Button.activeSelf && screen.ttButton.activeSelf);

			button.press(screen);
			Assert.Equal(button.mode, GameManager.gameMode);
			Assert.True(screen.LoadingScene.activeSelf);
			// After 0.04 s (two frames) the bar is partly filled and the scene has not changed
			// yet; 0.1 s later it has.
			Run(0.04f);
			Assert.InRange(screen.LoadingBar.fillAmount, 0.1f, 0.9f);
			Assert.Equal("ChooseGameMode", ActiveScene);
			Run(0.1f);
			Assert.Equal(button.scene, ActiveScene);
		}
	}

	[Fact]
	public void CastlegarHidesTheMove100AndTimeTrialButtonsAndMapsToJfk ()
	{
		GameManager.airport = Airport.Castlegar;
		UIControl_ChooseGameMode screen = ChooseGameModeScreen();
		Engine.Step(0.02f);
		// For Castlegar the screen leaves both buttons hidden, and its continuous play loads
		// "JFK".
		Assert.False(screen.m100Button.activeSelf || screen.ttButton.activeSelf);
		screen.selectContinuousPlay();
		Run(0.2f);
		Assert.Equal("JFK", ActiveScene);
	}

	[Fact]
	public void PatternButtonLoadsChooseTrafficPattern ()
	{
		ChooseGameModeScreen().selectChooseTrafficPattern();
		// This load is checked without running any frames, so it takes effect at once.
		Assert.Equal("ChooseTrafficPattern", ActiveScene);
	}

	UIControl_PlayingLimitedVersion LimitedVersionScreen ()
	{
		UIControl_PlayingLimitedVersion screen = new GameObject("Canvas").AddComponent<UIControl_PlayingLimitedVersion>();
		screen.LoadingScene = Inactive("LoadingScene");
		screen.LoadingBar = new GameObject("LoadingBar").AddComponent<Image>();
		return screen;
	}

	[Fact]
	public void LimitedVersionBuyNowGoesToTheOfferAndPlayFreeStartsATimeTrial ()
	{
		LimitedVersionScreen().buyNow();
		// buyNow switches to "FreeVersion" at once.
		Assert.Equal("FreeVersion", ActiveScene);

		foreach (Airport airport in new[] { Airport.KingstonJamaica, Airport.TorontoIsland })
		{
			GameManager.airport = airport;
			GameManager.gameMode = GameMode.move100;
			UIControl_PlayingLimitedVersion screen = LimitedVersionScreen();
			// playFree forces pattern A and time trial, replacing move100, and loads the scene
			// named by the airport's enum value.
			screen.playFree();
			Assert.Equal(GameManager.TrafficPattern.PatternA, GameManager.trafficPattern);
			Assert.Equal(GameMode.timeTrial, GameManager.gameMode);
			Assert.True(screen.LoadingScene.activeSelf);
			Run(0.2f);
			Assert.Equal(airport.ToString(), ActiveScene);
		}
	}

	[Fact]
	public void TutorialIsMarkedShownAndGotItStaysBehindThePurchase ()
	{
		UIControl_tutorial tutorial = new GameObject("Canvas").AddComponent<UIControl_tutorial>();
		Engine.Step(0.02f);
		// TestScene clears PlayerPrefs, so this value was written by the tutorial's first frame.
		Assert.Equal(1, PlayerPrefs.GetInt("tutorial_shown"));
		tutorial.GotIt();
		Run(0.2f);
		Assert.Equal("FreeVersion", ActiveScene);

		// With the purchase recorded, GotIt leads to "ChooseLevel" instead of the offer.
		PlayerPrefs.SetInt("free_version_purchased", 1);
		new GameObject("Canvas").AddComponent<UIControl_tutorial>().GotIt();
		Run(0.2f);
		Assert.Equal("ChooseLevel", ActiveScene);
	}

	/// <summary>
	/// The child items each screen is built with; every layout in these tests finds its checked
	/// item among them.
	/// </summary>
	static readonly string[] items =
	{
		"header", "pleaseWait", "LondonCity", "Chicago", "JFK", "SanFrancisco", "Miami", "Toronto", "Lukla", "HongKong",
		"londoncity_text", "chicago_text", "jfk_text", "sanfrancisco_text", "miami_text", "toronto_text", "lukla_text",
		"HongKong_text", "Chicago_buy", "Jfk_buy", "SanFrancisco_buy", "Miami_buy", "Toronto_buy", "Lukla_buy",
		"HongKong_buy", "Back", "RestorePurchasesButton", "Help", "Panel", "ContinuousPlay", "BuildingTraffic",
		"TimeTrial", "Move100", "Pattern A", "Pattern B", "MainMenu", "LocalScores", "Text", "Text (1)", "Text (3)",
		"mainMenu", "next", "keyboard stuff", "achievements", "Text (5)",
	};

	static RectTransform Item (GameObject screen, string name)
	{
		// A null name means the screen's own transform, for layouts that scale the whole screen.
		// The cast relies on Screen creating the canvas with a RectTransform.
		return name == null ? (RectTransform) screen.transform : screen.transform.Find(name).GetComponent<RectTransform>();
	}

	[Fact]
	public void PhoneLayoutsPlaceTheirItemsOnlyForMobile ()
	{
		// Each entry gives the script, the item to check, and the anchored position and scale
		// expected on mobile.
		var layouts = new (Type script, string item, Vector3 position, float scale)[]
		{
			(typeof(mobile_ChooseLevel), "LondonCity", new Vector3(-500f, 157f, 0f), 0.3159f),
			(typeof(mobile_choose_game_mode), "Move100", new Vector3(-368f, -172f, 0f), 0.8f),
			(typeof(mobile_choose_traffic_pattern), "header", new Vector3(0f, -88f, 0f), 2f),
			(typeof(mobile_enlarge_single_item), null, new Vector3(0f, 0f, 0f), 1.4f),
			(typeof(mobile_highScores), "LocalScores", new Vector3(206f, 47f, 0f), 1.5f),
			(typeof(mobile_instructions1), "next", new Vector3(160.2f, 66f, 0f), 0.9550714f),
			(typeof(mobile_instructions2), "next", new Vector3(160.2f, 66f, 0f), 0.9f),
			(typeof(mobile_instructions3), "mainMenu", new Vector3(-150.2f, 66f, 0f), 0.9550714f),
			(typeof(mobile_instructions4), "mainMenu", new Vector3(140f, 65f, 0f), 0.95f),
		};
		// The desktop pass runs first, and in it every checked item must stay at position 0 with
		// scale 1.
		foreach (bool forMobile in new[] { false, true })
			foreach (var layout in layouts)
			{
				GameManager.forMobile = forMobile;
				GameObject screen = Screen(items);
				screen.AddComponent(layout.script);
				Engine.Step(0.02f);
				RectTransform item = Item(screen, layout.item);
				Assert.Equal(forMobile ? layout.position.x : 0f, item.anchoredPosition.x);
				Assert.Equal(forMobile ? layout.position.y : 0f, item.anchoredPosition.y);
				Assert.Equal(forMobile ? layout.scale : 1f, item.localScale.x);
				string text = screen.transform.Find("Text").GetComponent<Text>().text;
				// Only mobile_instructions1 on mobile rewrites the "Text" item to begin with
				// "Adjust your viewing".
				Assert.Equal(forMobile && layout.script == typeof(mobile_instructions1), text.StartsWith("Adjust your viewing"));
				// Reloading at the end clears the screen, so the next case builds into an empty
				// scene.
				SceneManager.LoadScene("Test");
			}
	}

	[Fact]
	public void FullMobileVersionMovesThePurchaseItemsOffScreen ()
	{
		GameManager.forMobile = true;
		GameManager.fullMobileVersion = true;
		GameObject screen = Screen(items);
		screen.AddComponent<mobile_ChooseLevel>();
		Engine.Step(0.02f);
		RectTransform buy = Item(screen, "Chicago_buy");
		// A full mobile version moves the purchase items to y = -1000 at scale 0.31, and Help is
		// moved off too.
		Assert.Equal(-1000f, buy.anchoredPosition.y);
		Assert.Equal(0.31f, buy.localScale.x);
		Assert.Equal(-1000f, Item(screen, "Help").anchoredPosition.y);
	}
}
