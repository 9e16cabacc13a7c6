/*
 * Holds global static game state (level, pause, mute, current scene name) along with scene-name
 * and tool-enum constants and a few coroutine helpers. pauseResumeGame flips GAME_TIMESCALE
 * between 1 and 0. _sync and PauseRoutine let a caller wait until the game is unpaused.
 * AnimateText counts a TextMesh from one integer to another over a given time.
 */
using UnityEngine;
using System.Collections;

public class Constant
{
	#region Constants
	
	public static int GAME_TIMESCALE = 1;
	public static int CurrentLevel = 1;
	public static int MaxLevel = 8;
	public static int howtoTaped;
	public static string ScoreKey = "pScore";
	public static string TutorialPlayed = "TutorialPlayed";
	public static bool isPausedVar;

	public static string Current_Scene = "MainMenu";
	public static string howtoTaped_ID = "howtoplay";

	public static bool isLoginScreenShow;
	public static bool isFirstTime;
	public static int score;


	public static bool mute;

	public class scene
	{
		public const string prefix = "Level";
		public const string Game_Play_Scene = "GamePlayScene";
		public const string Main_Menu_Scene = "MainMenu";
		public const string Game_Over = "GameOver";
		public const string Tutorial_Scene = "TutorialScene";
		public const string LevelSelection = "LevelSelection";

		public const string Level1 = "Level1";
		public const string Level2 = "Level2";
		public const string Level3 = "Level3";
		public const string Level4 = "Level4";
		public const string Level5 = "Level5";
		public const string Level6 = "Level6";
		public const string Level7 = "Level7";
		public const string Level8 = "Level8";
	}

	public enum TOOLS
	{
		TOWEL = 0,
		HAIR_BRUSH = 1,
		BLUSHON = 2,
		DRESS = 3,
		LIPSTICK = 4,
		// Level 4
		SHAVING_RAZOR = 5,
		HAIR_SPRAY = 6,
		GLOVES = 7,
		// Level 5
		SPOON = 8,
		POTION = 9,
		CONTAINER = 10,
		TESTTUBE = 11,
		POWDER = 12,
		//Level 6
		ICEBAG = 13,
		CUPCAKE = 14,
		BASE = 15,
		GLOBE = 16,
		GRAMOPHONE = 17,
		// Level 7
		BRUSH = 18,
		THREAD = 19,
		SADDLE = 20,
		HAIR_BRUSH_HORSE = 21,
		MOUTH_PIECE = 22,
		//Level8
		BANDAGE = 23,
		CAGE = 24,
		SYRUP_SPOON = 25,
		UNDERWEAR = 26,
		CROWN = 27,
		FEEDER = 28
	}
	#endregion
	#region Functions
	/// <summary>
	/// Returns null when the game is not paused, or when the behaviour's object is inactive,
	/// because Unity will not start coroutines there. A caller yielding on null continues at once;
	/// otherwise it waits until the pause ends.
	/// </summary>
	public static Coroutine _sync(MonoBehaviour onBehaviour)
	{
		if (GAME_TIMESCALE == 1)
			return null;
		if (!onBehaviour.gameObject.activeSelf)
			return null;
		return onBehaviour.StartCoroutine(PauseRoutine());
	}

	/// <summary>
	/// Polls each fixed update until GAME_TIMESCALE is back to 1, then waits for the end of the
	/// frame before finishing.
	/// </summary>
	public static IEnumerator PauseRoutine()
	{
		while (GAME_TIMESCALE != 1)
			yield return new WaitForFixedUpdate();
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Toggles and returns the paused flag; the scale is 0 while paused and 1 otherwise.
	/// </summary>
	public static bool pauseResumeGame()
	{
		isPausedVar = !isPausedVar;
		if (isPausedVar)
		{
			GAME_TIMESCALE = 0;
		}
		else
		{
			GAME_TIMESCALE = 1;
		}
		return isPausedVar;
	}

	public static void AnimateText(MonoBehaviour mono, TextMesh txt, int from, int to, float time)
	{
		mono.StartCoroutine(animateTextCoroutine(txt, from, to, time));
	}

	private static IEnumerator animateTextCoroutine(TextMesh txt, float from, float to, float time)
	{
		// Rate in units per second. For example, counting from 0 to 100 over 2 s gives 50, so each
		// frame adds 50 × deltaTime. The text is written after each yield, and the last line
		// writes the exact target because the loop can overshoot it. When from equals to, neither
		// loop runs and only the target is written.
		float speed = (to - from)/time;
		if (speed > 0)
		{
			while (from < to)
			{
				from += speed*Time.deltaTime;
				yield return null;
				txt.text = ((int) from).ToString();
			}
		}
		else
		{
			while (from > to)
			{
				from += speed*Time.deltaTime;
				yield return null;
				txt.text = ((int) from).ToString();
			}
		}
		txt.text = ((int) to).ToString();
	}
	#endregion
}
