/*
 * Tests the smaller helpers one by one, each starting from World.Reset: the sound manager's slots
 * and mute, the bobbing character, the pause gate for coroutines, counting text, stored
 * achievement progress and the analytics event names.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Sounds, the bobbing character, pause, counting text, preferences and event names.</summary>
public class OtherTests
{
	[Fact]
	public void EachSoundPlaysItsOwnSlotUnlessMutedAndTheGramophoneLoopsUntilDisabled()
	{
		// Listed in slot order: effect i must start SoundsArray[i] and no other slot.
		string[] effects = { "MainMenuWaterEffect", "Click", "Rub", "Brush", "DressChange", "Raser", "Spray", "Spoon", "Dropfall", "Globe", "Gramophone", "Stitch",
			"Bandage", "Cagein", "LevelComplete", "ToolIN", "hintIN", "hintOut", "Tick", "PrincessSmile", "PrinceSmile", "BabySmile", "HorseSound" };
		World.Reset();
		AudioSource[] slots = World.Sounds.SoundsArray;
		Constant.mute = true;
		foreach (string effect in effects)
			World.Sounds.SendMessage(effect);
		Assert.DoesNotContain(slots, s => s.isPlaying);
		Constant.mute = false;
		for (int i = 0; i < effects.Length; i++)
		{
			World.Sounds.SendMessage(effects[i]);
			Assert.True(slots[i].isPlaying);
			// Sounds already started keep playing, so after effect i exactly i + 1 slots play.
			Assert.Equal(i + 1, slots.Count(s => s.isPlaying));
		}
		Assert.True(slots[10].loop);
		World.Sounds.DisableGramophone();
		Assert.False(slots[10].isPlaying || slots[10].loop);
	}

	[Fact]
	public void CharacterBobsUpAndDownForever()
	{
		World.Reset();
		// Starts at y 1 and moves 0.2 a second between 1 and 1.4: 1.2 at 1 s, 1.4 at 2 s, back to
		// 1 at 4 s, 1.4 again at 6 s.
		Transform player = World.Add<PlayerParent>("Player", 0f, 1f).transform;
		Engine.Frame();
		Engine.Run(1f);
		Assert.Equal(1.2f, player.localPosition.y, 3);
		Engine.Run(1f);
		Assert.Equal(1.4f, player.localPosition.y, 3);
		Engine.Run(2f);
		Assert.Equal(1f, player.localPosition.y, 3);
		Engine.Run(2f);
		Assert.Equal(1.4f, player.localPosition.y, 3);
	}

	static IEnumerator WaitWhilePaused(MonoBehaviour host, List<string> steps)
	{
		steps.Add("before");
		yield return Constant._sync(host);
		steps.Add("after");
	}

	[Fact]
	public void SyncHoldsACoroutineWhilePausedAndLetsItGoOnAfterResume()
	{
		World.Reset();
		Controls host = World.Add<Controls>("Host", 0f, 0f);
		List<string> steps = new List<string>();
		// pauseResumeGame flips the pause state and returns the new one: true here pauses, the
		// later false resumes.
		Assert.True(Constant.pauseResumeGame());
		host.StartCoroutine(WaitWhilePaused(host, steps));
		Engine.Run(1f);
		Assert.Equal(new[] { "before" }, steps);
		Assert.False(Constant.pauseResumeGame());
		// After the resume, 0.04 s of frames is enough for _sync to release the coroutine.
		Engine.Run(0.04f);
		Assert.Equal(new[] { "before", "after" }, steps);
	}

	[Fact]
	public void AnimateTextCountsUpOrDownAndEndsExactlyOnTheTarget()
	{
		World.Reset();
		Controls host = World.Add<Controls>("Host", 0f, 0f);
		TextMesh up = World.Add<TextMesh>("Up", 0f, 0f), down = World.Add<TextMesh>("Down", 0f, 0f);
		Constant.AnimateText(host, up, 0, 10, 1f);
		// A 0.03 s count from 10 to 0 is already at 0 by 0.5 s, while the 1 s count upward reads 4
		// or 5 halfway and exactly 10 at 1.1 s.
		Constant.AnimateText(host, down, 10, 0, 0.03f);
		Engine.Run(0.5f);
		Assert.InRange(int.Parse(up.text), 4, 5);
		Assert.Equal("0", down.text);
		Engine.Run(0.6f);
		Assert.Equal("10", up.text);
		Assert.Equal("0", down.text);
	}

	[Fact]
	public void AchievementProgressIsZeroUntilSetThenKept()
	{
		World.Reset();
		Assert.Equal(0, PreferencesManager.getAchievementProgress("Doctor"));
		PreferencesManager.setAchievementProgress("Doctor", 7);
		Assert.Equal(7, PreferencesManager.getAchievementProgress("Doctor"));
	}

	[Fact]
	public void AnalyticsEventNamesCarryLevelToolAndStage()
	{
		World.Reset();
		GameEvents.LevelStartEvent(4);
		GameEvents.ToolStartEvent(4, Constant.TOOLS.SHAVING_RAZOR);
		GameEvents.ToolCompleteEvent(4, Constant.TOOLS.SHAVING_RAZOR);
		GameEvents.LevelCompleteEvent(4);
		// Tool events log their bare Level:Tool path before each suffixed one, so each tool event
		// adds two names.
		Assert.Equal(new[] { "Level4", "Level4:Start", "Level4:SHAVING_RAZOR", "Level4:SHAVING_RAZOR:Start",
			"Level4:SHAVING_RAZOR", "Level4:SHAVING_RAZOR:Completed", "Level4:Completed" }, GA.Events);
	}
}
