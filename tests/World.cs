using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>What many tests build: a fresh world and the parts of a level.</summary>
static class World
{
	public static void Reset()
	{
		Engine.Reset();
		GA.Events.Clear();
		AdManager.Islaunched = false;
		Constant.CurrentLevel = 1;
		Constant.Current_Scene = "MainMenu";
		Constant.mute = false;
		Constant.score = 0;
		Constant.GAME_TIMESCALE = 1;
		Constant.isPausedVar = false;
	}
}
