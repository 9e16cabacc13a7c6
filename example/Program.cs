// The start: the host's part that Unity plays for these scripts. It builds what each level holds from
// the game's own classes (there are no scene files), feeds the pointer and runs frames, from the
// splash through the main menu and the level selection to the end of level 1, then on to level 2.
using System;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Only a TimeoutException from Until is caught and becomes exit code 1; any other exception
	/// leaves Main uncaught.
	/// </summary>
	static int Main()
	{
		// Builders are registered before the first load, since loading a level runs the builder
		// stored under its name; Level2 only has to load, so its builder adds nothing.
		Register("Splash", BuildSplash);
		Register("MainMenu", BuildMainMenu);
		Register("LevelSelection", BuildLevelSelection);
		Register("Level1", BuildLevel1);
		Register("Level2", () => { });
		try
		{
			Application.LoadLevel("Splash");
			// Each load or wait is followed by one more frame, so the newly built objects get a
			// frame of their own before the run calls into them.
			Engine.Frame();
			Until("the main menu is up", () => Application.loadedLevelName == "MainMenu");
			Engine.Frame();
			Step("press Play");
			GameObject.Find("MainMenu").GetComponent<MainMenu>().OnPlayPressed();
			Until("the level selection is up", () => Application.loadedLevelName == "LevelSelection");
			Engine.Frame();
			Step("tap level button 1");
			// The pointer is put on button "1", at (100, 300), because SelectedLevel takes no
			// level argument and works from the button under the pointer.
			Input.mousePosition = GameObject.Find("1").transform.position;
			GameObject.Find("LevelSelection").GetComponent<LevelSelection>().SelectedLevel();
			Until("level 1 is up", () => Application.loadedLevelName == "Level1");
			Engine.Frame();
			// The towel's 80-wide box centred on x 630 spans 590 to 670, so it reaches both
			// 40-wide dirt patches (580 to 620 and 640 to 680); the dress goes straight onto the
			// cloth at (600, 200).
			Drag("Towel", new Vector3(630f, 400f, 0f));
			Drag("Dress", new Vector3(600f, 200f, 0f));
			// Completion is read from the analytics event list, as the level sets no other flag
			// the run can check.
			Until("level 1 is complete", () => GA.Events.Contains("Level1:Completed"));
			Step("press Next");
			GameObject.Find("HUD").GetComponent<HUD>().NextLevel();
			Until("level 2 is loaded", () => Application.loadedLevelName == "Level2");
			Step("done");
			return 0;
		}
		catch (TimeoutException e)
		{
			Console.WriteLine("FAILED: " + e.Message);
			return 1;
		}
	}

	static void Register(string level, Action build)
	{
		// The builder is wrapped so every load first prints the level name, then creates that
		// level's objects.
		Engine.Scenes[level] = () => { Console.WriteLine("== level loaded: " + level); build(); };
	}

	static void Step(string text)
	{
		Console.WriteLine("-- " + text);
	}

	/// <summary>Runs frames until the condition holds; ten seconds of game time at most.</summary>
	static void Until(string what, Func<bool> done)
	{
		Step("wait until " + what);
		// Stops at 500 frames; done is asked once more after the loop, so a condition that turns
		// true on the last frame still counts.
		for (int i = 0; i < 500 && !done(); i++)
			Engine.Frame();
		if (!done())
			throw new TimeoutException(what + " did not come");
	}

	/// <summary>Presses the tool, moves the pointer onto the target and holds it there until the tick shows.</summary>
	static void Drag(string toolName, Vector3 target)
	{
		GameObject tool = GameObject.Find(toolName);
		Step("drag the " + toolName + " onto its target");
		Input.mousePosition = tool.transform.position;
		Input.SetMouseButton(0, true);
		// One frame with the button down while the pointer is still on the tool, so the press is
		// seen there before the pointer jumps to the target.
		Engine.Frame();
		Input.mousePosition = target;
		// The button stays down while frames run, so the tool is held on the target until its tick
		// object turns active.
		Until("the " + toolName + "'s tick shows", () => tool.GetComponent<ToolInfo>().tickGO.activeSelf);
		Input.SetMouseButton(0, false);
		Engine.Frame();
	}

	static GameObject Make(string name, Vector3 position, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = position;
		return go;
	}

	static T Sprite<T>(GameObject go, float size) where T : Component, new()
	{
		// Every touchable object gets a sprite and a square box of the given side and depth 1; the
		// behaviour comes last because AddComponent sends Awake at once, and its Awake can then
		// already find the sprite and collider.
		go.AddComponent<tk2dSprite>();
		go.AddComponent<Collider>().size = new Vector3(size, size, 1f);
		return go.AddComponent<T>();
	}

	static void BuildSplash()
	{
		GameObject splash = new GameObject("Splash");
		splash.AddComponent<SplashScript>();
		splash.AddComponent<GameState>();
		GameObject sounds = new GameObject("Sounds");
		// Tagged SoundsManager so scripts can find it by tag; its 23 sources are one per effect,
		// in the order the sound test expects (Click slot 1, Gramophone slot 10, LevelComplete
		// slot 14).
		sounds.tag = "SoundsManager";
		SoundManager soundManager = sounds.AddComponent<SoundManager>();
		soundManager.SoundsArray = new AudioSource[23];
		for (int i = 0; i < soundManager.SoundsArray.Length; i++)
			soundManager.SoundsArray[i] = sounds.AddComponent<AudioSource>();
		UpsightAdmanager upsight = new GameObject("Upsight").AddComponent<UpsightAdmanager>();
		upsight.androidAppToken = "example-token";
		upsight.androidAppSecret = "example-secret";
	}

	static void BuildMainMenu()
	{
		new GameObject("BgMusic").AddComponent<AudioSource>();
		MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
		menu.muteBtn = new GameObject("MuteButton").AddComponent<tk2dSprite>();
	}

	static void BuildLevelSelection()
	{
		Make("Camera", new Vector3(0f, 0f, -10f)).AddComponent<Camera>().tag = "MainCamera";
		new GameObject("LevelSelection").AddComponent<LevelSelection>();
		// Buttons are named "1" to "8" after their level and sit at x = 100 · level, y 300, each
		// with an 80-unit square box: button 1 at (100, 300).
		for (int level = 1; level <= 8; level++)
			Make(level.ToString(), new Vector3(100f * level, 300f, 0f)).AddComponent<Collider>().size = new Vector3(80f, 80f, 1f);
	}

	static void BuildLevel1()
	{
		Make("tk2dCamera", new Vector3(0f, 0f, -10f)).AddComponent<Camera>().tag = "MainCamera";
		HUD hud = new GameObject("HUD").AddComponent<HUD>();
		hud.sparkleParent = Make("Sparkles", Vector3.zero, hud.transform);
		// Sparkles, the character and the Next button's animation start off; completing the level
		// is what turns them on, as the HUD tests check.
		hud.sparkleParent.SetActive(false);
		hud.nextButton = Make("Next", new Vector3(950f, 50f, 0f), hud.transform);
		hud.nextButton.AddComponent<ScaleUpDownAnimation>().enabled = false;
		hud.shahzadi = Make("Shahzadi", new Vector3(800f, 400f, 0f));
		hud.shahzadi.SetActive(false);

		ToolsController tools = new GameObject("ToolsController").AddComponent<ToolsController>();
		tools.Hud = hud;
		GameplayController gameplay = new GameObject("GameplayController").AddComponent<GameplayController>();
		gameplay.toolsController = tools;
		gameplay.Hud = hud;
		gameplay.HintUIHandler = new GameObject("HintPanel").AddComponent<HintPanelUIHandler>();
		gameplay.HintUIHandler.desPos = new Vector3(0f, 600f, 0f);
		gameplay.HintUIHandler.hints = Children("Hint", 5, gameplay.HintUIHandler.transform);
		gameplay.MagnifierUIHandler = new GameObject("Magnifier").AddComponent<MagnifierUIHandler>();
		gameplay.MagnifierUIHandler.desPos = new Vector3(850f, 600f, 0f);
		gameplay.MagnifierUIHandler.MagnifyView = Children("View", 4, gameplay.MagnifierUIHandler.transform);

		GameObject toolBar = new GameObject("ToolBar");
		ToolInfo towel = Tool("Towel", Constant.TOOLS.TOWEL, new Vector3(100f, 100f, 0f), toolBar, gameplay, tools);
		ToolInfo dress = Tool("Dress", Constant.TOOLS.DRESS, new Vector3(100f, 250f, 0f), toolBar, gameplay, tools);
		tools.toolsCollection = new[] { towel, dress };

		GameObject dirt = Make("Dirt", new Vector3(600f, 400f, 0f));
		Sprite<Durt>(Make("DirtPatch1", new Vector3(600f, 400f, 0f), dirt.transform), 40f);
		Sprite<Durt>(Make("DirtPatch2", new Vector3(660f, 400f, 0f), dirt.transform), 40f);
		Dress cloth = Sprite<Dress>(Make("Cloth", new Vector3(600f, 200f, 0f)), 100f);
		cloth.GO = dress.gameObject;
		cloth.ShowColor = new Color(1f, 1f, 1f);
	}

	static GameObject[] Children(string name, int count, Transform parent)
	{
		GameObject[] children = new GameObject[count];
		for (int i = 0; i < count; i++)
			children[i] = Make(name + i, parent.position, parent);
		return children;
	}

	static ToolInfo Tool(string name, Constant.TOOLS kind, Vector3 home, GameObject toolBar, GameplayController gameplay, ToolsController tools)
	{
		GameObject go = Make(name, home, toolBar.transform);
		ToolTouchHandler handler = Sprite<ToolTouchHandler>(go, 80f);
		handler.GP_Controller = gameplay;
		handler.orignalPosition = home;
		ToolInfo info = go.AddComponent<ToolInfo>();
		info.SelectedTool = kind;
		info.toolsController = tools;
		// The tick sits 30 up and right of the tool and one unit nearer the camera: the towel at
		// (100, 100, 0) gets it at (130, 130, -1); tickTargetPos holds the same offset as a local
		// position.
		info.tickGO = Make(name + "Tick", home + new Vector3(30f, 30f, -1f), go.transform);
		info.tickGO.AddComponent<ScaleUpDownAnimationDone>().enabled = false;
		info.tickTargetPos = new Vector3(30f, 30f, -1f);
		return info;
	}
}
