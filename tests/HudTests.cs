/*
 * Checks the HUD through its timing: what it logs and requests when a level starts, how Next and
 * Previous step through levels 1 to 8 with wrap-around, where Back leads, and the timed effects
 * and ads after the last tool is ticked. StartHud sets the level and scene before the HUD is
 * added, then runs one frame so the HUD starts up with them.
 */
using UnityEngine;
using Xunit;

/// <summary>Level start, next and previous, back, level completion.</summary>
public class HudTests
{
	static HUD StartHud(int level, string scene)
	{
		Constant.CurrentLevel = level;
		Constant.Current_Scene = scene;
		HUD hud = World.Add<HUD>("HUD", 0f, 0f);
		Engine.Frame();
		return hud;
	}

	[Fact]
	public void LevelStartSendsItsEventsAndRequestsAVideoAdOnLevelThreeOneSecondLater()
	{
		World.Reset();
		StartHud(3, "Level3");
		Assert.Equal(new[] { "Level3", "Level3:Start" }, GA.Events);
		// The video ad request comes about one second after start: absent after 0.98 s, present
		// one frame later.
		Engine.Run(0.98f);
		Assert.Equal(0, World.Logged("AdManager: request video interstitial"));
		Engine.Frame();
		Assert.Equal(1, World.Logged("AdManager: request video interstitial"));
		Assert.Equal(0, World.Logged("AdManager: request interstitial"));
	}

	[Fact]
	public void HudOnTheLevelSelectionSendsNoStartEventAndRequestsANormalAd()
	{
		World.Reset();
		StartHud(2, "LevelSelection");
		Engine.Run(1f);
		Assert.Empty(GA.Events);
		Assert.Equal(1, World.Logged("AdManager: request interstitial"));
	}

	[Fact]
	public void NextAndPreviousWrapAroundAndReportTheCompletion()
	{
		World.Reset();
		new GameObject("Upsight").AddComponent<UpsightAdmanager>();
		StartHud(8, "Level8").NextLevel();
		// Slot 1 is the Click sound; Next from level 8 wraps to level 1 and reports level 8 as
		// completed.
		Assert.True(World.Playing(1));
		Engine.Frame();
		Assert.Equal(1, Constant.CurrentLevel);
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.Equal(1, World.Logged("Upsight: content request game_complete"));
		Assert.Contains("Level8:Completed", GA.Events);
		// Previous from level 1 wraps to level 8 and shows a normal interstitial.
		StartHud(1, "Level1").PrevLevel();
		Engine.Frame();
		Assert.Equal(8, Constant.CurrentLevel);
		Assert.Equal("Level8", Application.loadedLevelName);
		Assert.Equal(1, World.Logged("AdManager: show interstitial"));
		Assert.Contains("Level1:Completed", GA.Events);
	}

	[Fact]
	public void BackGoesToTheMenuFromLevelSelectionElseToLevelSelection()
	{
		World.Reset();
		StartHud(2, "LevelSelection").backHandling();
		Engine.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		StartHud(2, "Level2");
		// Escape is ignored off Android, so the scene stays MainMenu; on Android it leads from a
		// level to the level selection.
		Input.ReleaseKey(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Application.platform = RuntimePlatform.Android;
		Input.ReleaseKey(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LastTickCompletesTheLevelWithEffectsThenAds()
	{
		World.Level(3);
		ToolInfo tool = World.Tool(Constant.TOOLS.TOWEL);
		Engine.Frame();
		// Timeline after the tick: character by 1.1 s, sparkles and the LevelComplete sound (slot
		// 14) by 1.6 s, sparkles gone and the video ad by 2.6 s, the normal ad and the Completed
		// event by 4.6 s.
		tool.UpdateTickWithAnim();
		Engine.Run(1.1f);
		Assert.True(World.Hud.shahzadi.activeSelf);
		Assert.False(World.Hud.sparkleParent.activeSelf);
		Engine.Run(0.5f);
		Assert.True(World.Hud.sparkleParent.activeSelf);
		Assert.True(World.Playing(14));
		Assert.True(World.Hud.nextButton.GetComponent<ScaleUpDownAnimation>().enabled);
		Engine.Run(1f);
		Assert.False(World.Hud.sparkleParent.activeSelf);
		Assert.Equal(1, World.Logged("AdManager: show video interstitial"));
		Assert.DoesNotContain("Level3:Completed", GA.Events);
		Engine.Run(2f);
		Assert.Equal(1, World.Logged("AdManager: show interstitial"));
		Assert.Contains("Level3:Completed", GA.Events);
	}

	[Fact]
	public void LevelIsNotCompleteWhileAToolIsNotDone()
	{
		World.Level();
		ToolInfo towel = World.Tool(Constant.TOOLS.TOWEL);
		// The second tool is never ticked, so three seconds pass with no completion effects.
		World.Tool(Constant.TOOLS.DRESS, 200f);
		Engine.Frame();
		towel.UpdateTickWithAnim();
		Engine.Run(3f);
		Assert.False(World.Hud.sparkleParent.activeSelf);
		Assert.False(World.Hud.nextButton.GetComponent<ScaleUpDownAnimation>().enabled);
	}
}
