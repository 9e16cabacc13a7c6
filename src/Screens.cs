/*
 * Maps a scene name to a scene load, storing the name in Constant.Current_Scene and running a
 * per-scene hook before Application.LoadLevel. Only Game_Play_Scene does any work, resetting
 * Constant.score to 0. A name not listed still updates Current_Scene but loads nothing.
 */
using UnityEngine;

public class Screens {

	public static void gotoScreen(string sceneName )
	{
		Constant.Current_Scene=sceneName;
		switch (sceneName)
		{
		case "GamePlayScene":
			Game_Play_Scene();
			Application.LoadLevel("GamePlayScene");
			break;
		case "MainMenu":
			Main_Menu_Scene();
			Application.LoadLevel("MainMenu");
			break;
		// Loads the GamePlayScene scene without the score reset, while Current_Scene keeps the
		// name TutorialScene.
		case "TutorialScene":
			Tutorial_Scene();
			Application.LoadLevel("GamePlayScene");
			break;
		case "GameOver":
			Game_Over();
			Application.LoadLevel("GameOver");
			break;
		case "LevelSelection":
			Application.LoadLevel("LevelSelection");
			break;
		// Each level case runs OpenLevel and then loads the scene of the same name.
		case "Level1":
			OpenLevel();
			Application.LoadLevel("Level1");
			break;
		case "Level2":
			OpenLevel();
			Application.LoadLevel("Level2");
			break;
		case "Level3":
			OpenLevel();
			Application.LoadLevel("Level3");
			break;
		case "Level4":
			OpenLevel();
			Application.LoadLevel("Level4");
			break;
		case "Level5":
			OpenLevel();
			Application.LoadLevel("Level5");
			break;
		case "Level6":
			OpenLevel();
			Application.LoadLevel("Level6");
			break;
		case "Level7":
			OpenLevel();
			Application.LoadLevel("Level7");
			break;
		case "Level8":
			OpenLevel();
			Application.LoadLevel("Level8");
			break;
		}
	}
	
	
	private static void Game_Play_Scene()
	{
		Constant.score=0;
	}
	
	private static void Main_Menu_Scene()
	{
		
	}
	
	private static void Tutorial_Scene()
	{
		
	}
	
	
	
	
	private static void Game_Over()
	{
		
	}
	
	private static void OpenLevel()
	{
		
	}
	
	
}
