/*
 * Tests the screens before play: the splash timer, Screens.gotoScreen, the start-up services that
 * outlive level loads, the main menu on first and later visits, mute, preference reset, the
 * Android back key and the level selection. Most tests build objects with World, run frames or
 * seconds through Engine and read Engine's log lines, the loaded level name and PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Splash, screens, start-up services, main menu and level selection.</summary>
public class ScreensTests
{
	[Fact]
	public void SplashGoesToTheMainMenuOneSecondAfterStart()
	{
		World.Reset();
		new GameObject("Splash").AddComponent<SplashScript>();
		Engine.Frame();
		Engine.Run(0.98f);
		// Nothing has been loaded yet, so the level name is still empty; the load comes one frame
		// after 0.98 s, at about one second.
		Assert.Equal("", Application.loadedLevelName);
		Engine.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void GotoScreenLoadsEachKnownLevelAndStoresTheName()
	{
		World.Reset();
		foreach (string name in new[] { "MainMenu", "LevelSelection", "GameOver", "Level1", "Level2", "Level3", "Level4", "Level5", "Level6", "Level7", "Level8" })
		{
			Screens.gotoScreen(name);
			Engine.Frame();
			Assert.Equal(name, Application.loadedLevelName);
			Assert.Equal(name, Constant.Current_Scene);
		}
		Constant.score = 5;
		// TutorialScene loads GamePlayScene but stores its own name and keeps the score; asking
		// for GamePlayScene resets the score to 0 at once, before any frame.
		Screens.gotoScreen("TutorialScene");
		Engine.Frame();
		Assert.Equal("GamePlayScene", Application.loadedLevelName);
		Assert.Equal("TutorialScene", Constant.Current_Scene);
		Assert.Equal(5, Constant.score);
		Screens.gotoScreen("GamePlayScene");
		Assert.Equal(0, Constant.score);
		// An unknown name is stored but loads nothing, so GamePlayScene stays loaded.
		Screens.gotoScreen("Nowhere");
		Engine.Frame();
		Assert.Equal("GamePlayScene", Application.loadedLevelName);
		Assert.Equal("Nowhere", Constant.Current_Scene);
	}

	[Fact]
	public void StartUpServicesSurviveLoadsAndReportAppOpens()
	{
		World.Reset();
		new GameObject("GameState").AddComponent<GameState>();
		UpsightAdmanager upsight = new GameObject("Upsight").AddComponent<UpsightAdmanager>();
		upsight.androidAppToken = "token";
		upsight.androidAppSecret = "secret";
		// Scenery is an ordinary object and is removed by the next load, while GameState, Upsight
		// and the Sounds object the start-up creates all survive it.
		new GameObject("Scenery");
		Engine.Frame();
		Application.LoadLevel("Next");
		Engine.Frame();
		Assert.Null(GameObject.Find("Scenery"));
		Assert.All(new[] { "GameState", "Upsight", "Sounds" }, name => Assert.NotNull(GameObject.Find(name)));
		Assert.Equal(1, World.Logged("AdManager: initialize ads and analytics"));
		Assert.Equal(1, World.Logged("Upsight: init token secret"));
		Engine.Broadcast("OnApplicationPause", true);
		Assert.Equal(1, World.Logged("Upsight: app open"));
		Engine.Broadcast("OnApplicationPause", false);
		Assert.Equal(2, World.Logged("Upsight: app open"));
	}

	[Fact]
	public void FirstMainMenuPlaysMusicAndShowsTheLaunchPlacement()
	{
		World.Reset();
		new GameObject("Upsight").AddComponent<UpsightAdmanager>();
		World.Menu();
		Engine.Frame();
		Assert.False(Constant.mute);
		Assert.True(GameObject.Find("BgMusic").GetComponent<AudioSource>().isPlaying);
		Assert.True(AdManager.Islaunched);
		// On the first menu visit the ad lines come in this order: banner, interstitial request,
		// then the game_launch placement from AdManager and Upsight.
		Assert.Equal(new[] { "AdManager: request banner True", "AdManager: request interstitial", "AdManager: content game_launch", "Upsight: content request game_launch" },
			Engine.Log.Where(l => l.StartsWith("AdManager") || l.StartsWith("Upsight: content")));
	}

	[Fact]
	public void LaterMainMenuRestoresMuteAndRequestsAnInterstitialTwoSecondsLater()
	{
		World.Reset();
		// Islaunched set to true makes this a later visit: mute comes back from PlayerPrefs, an
		// interstitial shows at once, a new one is requested at about two seconds and the launch
		// placement is skipped.
		AdManager.Islaunched = true;
		PlayerPrefs.SetInt("mute", 1);
		MainMenu menu = World.Menu();
		Engine.Frame();
		Assert.True(Constant.mute);
		Assert.False(menu.audioSource.GetComponent<AudioSource>().isPlaying);
		// The muted button's colour channels drop to 158/255 and come back to at least 1 when
		// unmuted.
		Assert.Equal(158 / 255f, menu.muteBtn.color.g);
		Assert.Equal(1, World.Logged("AdManager: show interstitial"));
		Engine.Run(1.98f);
		Assert.Equal(0, World.Logged("AdManager: request interstitial"));
		Engine.Frame();
		Assert.Equal(1, World.Logged("AdManager: request interstitial"));
		Assert.Equal(0, World.Logged("AdManager: content game_launch"));
	}

	[Fact]
	public void PlayClicksAndLoadsTheLevelSelection()
	{
		World.Reset();
		World.Menu().OnPlayPressed();
		Assert.True(World.Playing(1));
		Engine.Frame();
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void MuteTogglesMusicButtonAndStoredSetting()
	{
		World.Reset();
		MainMenu menu = World.Menu();
		Engine.Frame();
		AudioSource music = menu.audioSource.GetComponent<AudioSource>();
		menu.onMutePressed();
		Assert.True(Constant.mute);
		Assert.False(music.isPlaying);
		Assert.Equal(158 / 255f, menu.muteBtn.color.r);
		// Stored as 1 for muted and 0 for unmuted; the -1 default would show the key is missing.
		Assert.Equal(1, PlayerPrefs.GetInt("mute", -1));
		menu.onMutePressed();
		Assert.False(Constant.mute);
		Assert.True(music.isPlaying);
		Assert.True(menu.muteBtn.color.r >= 1f);
		Assert.Equal(0, PlayerPrefs.GetInt("mute", -1));
	}

	[Fact]
	public void ResetDeletesEveryPreference()
	{
		World.Reset();
		PlayerPrefs.SetInt("mute", 1);
		PreferencesManager.setAchievementProgress("stars", 3);
		World.Menu().Reset();
		Assert.Equal(-1, PlayerPrefs.GetInt("mute", -1));
		Assert.Equal(0, PreferencesManager.getAchievementProgress("stars"));
	}

	[Fact]
	public void AndroidBackKeyQuitsOnceAndOtherPlatformsIgnoreIt()
	{
		World.Reset();
		World.Menu();
		Input.ReleaseKey(KeyCode.Escape);
		Engine.Frame();
		// Off Android Escape does nothing; on Android two presses give only one quit request.
		Assert.Equal(0, Engine.QuitRequests);
		Application.platform = RuntimePlatform.Android;
		Input.ReleaseKey(KeyCode.Escape);
		Engine.Frame();
		Input.ReleaseKey(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal(1, Engine.QuitRequests);
	}

	[Fact]
	public void LevelSelectionShowsAnAdAndTappedButtonLoadsItsLevel()
	{
		World.Reset();
		World.Add<Camera>("Camera", 0f, 0f).tag = "MainCamera";
		LevelSelection selection = World.Add<LevelSelection>("LevelSelection", 0f, 0f);
		World.Box(World.Make("4", 400f, 300f));
		World.Box(World.Make("5", 500f, 300f));
		Engine.Frame();
		Assert.Equal(1, World.Logged("AdManager: show interstitial"));
		// The pointer at (505, 290) lies 5 right of and 10 below button 5's centre, so level 5 is
		// chosen.
		Input.mousePosition = new Vector3(505f, 290f, 0f);
		selection.SelectedLevel();
		Assert.True(World.Playing(1));
		Assert.Equal(5, Constant.CurrentLevel);
		Engine.Frame();
		Assert.Equal("Level5", Application.loadedLevelName);
	}
}
