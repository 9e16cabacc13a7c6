/*
 * Builds the objects the tests act on and keeps the current HUD, controllers and sound manager in
 * static fields shared with the tests. Level calls Reset, so objects made before it do not carry
 * into the level. Tool and Target then attach to shared ToolBar and Patient parents found by name,
 * and Drag and Release set the input the engine reads each frame. Because all of this is static,
 * tests must not run in parallel.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>What many tests build, as a scene would hold it: a fresh world, the menu, a level and its tools.</summary>
static class World
{
	public static HUD Hud;
	public static ToolsController Tools;
	public static GameplayController Gameplay;
	public static SoundManager Sounds;
	/// <summary>
	/// Opaque white, given to targets as ShowColor.
	/// </summary>
	public static readonly Color Shown = new Color(1f, 1f, 1f);

	public static void Reset()
	{
		Engine.Reset();
		GA.Events.Clear();
		// Statics that an earlier test may have changed are set back to level 1 on the main menu.
		AdManager.Islaunched = false;
		Constant.CurrentLevel = 1;
		Constant.Current_Scene = "MainMenu";
		Constant.mute = false;
		Constant.GAME_TIMESCALE = 1;
		Constant.isPausedVar = false;
		Sounds = Add<SoundManager>("Sounds", 0f, 0f);
		Sounds.tag = "SoundsManager";
		// 23 slots, so tests can check slots 0 to 22; a higher slot throws.
		Sounds.SoundsArray = new AudioSource[23];
		for (int i = 0; i < 23; i++)
			Sounds.SoundsArray[i] = Sounds.gameObject.AddComponent<AudioSource>();
	}

	public static GameObject Make(string name, float x, float y, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		// The parent is set before the position, so x and y stay world coordinates even under a
		// parent.
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, 0f);
		return go;
	}

	public static T Add<T>(string name, float x, float y, Transform parent = null) where T : Component, new()
	{
		return Make(name, x, y, parent).AddComponent<T>();
	}

	public static Collider Box(GameObject go, float size = 40f)
	{
		Collider box = go.AddComponent<Collider>();
		// The box is size by size and 1 deep; 40 unless given.
		box.size = new Vector3(size, size, 1f);
		return box;
	}

	public static bool Playing(int slot)
	{
		return Sounds.SoundsArray[slot].isPlaying;
	}

	public static MainMenu Menu()
	{
		Add<AudioSource>("BgMusic", 0f, 0f);
		MainMenu menu = Add<MainMenu>("MainMenu", 0f, 0f);
		menu.muteBtn = Add<tk2dSprite>("MuteButton", 0f, 0f);
		return menu;
	}

	/// <summary>A level: its camera, HUD, controllers, hint panel (5 hints) and magnifier (4 views).</summary>
	public static void Level(int level = 1)
	{
		Reset();
		Constant.CurrentLevel = level;
		Constant.Current_Scene = "Level" + level;
		Camera camera = Add<Camera>("tk2dCamera", 0f, 0f);
		camera.tag = "MainCamera";
		// Because the camera is at z −10, converted screen points get that z.
		camera.transform.position = new Vector3(0f, 0f, -10f);
		Hud = Add<HUD>("HUD", 0f, 0f);
		Hud.sparkleParent = Make("Sparkles", 0f, 0f);
		Hud.sparkleParent.SetActive(false);
		Hud.nextButton = Make("Next", 900f, 50f);
		Hud.nextButton.AddComponent<ScaleUpDownAnimation>().enabled = false;
		Hud.shahzadi = Make("Shahzadi", 800f, 300f);
		Hud.shahzadi.SetActive(false);
		Tools = Add<ToolsController>("Tools", 0f, 0f);
		Tools.Hud = Hud;
		// Starts empty; Tool appends each new tool.
		Tools.toolsCollection = new ToolInfo[0];
		Gameplay = Add<GameplayController>("Gameplay", 0f, 0f);
		Gameplay.HintUIHandler = Add<HintPanelUIHandler>("Hints", 0f, 0f);
		Gameplay.HintUIHandler.hints = Enumerable.Range(0, 5).Select(i => Make("Hint" + i, 0f, 0f)).ToArray();
		Gameplay.MagnifierUIHandler = Add<MagnifierUIHandler>("Magnifier", 0f, 0f);
		Gameplay.MagnifierUIHandler.MagnifyView = Enumerable.Range(0, 4).Select(i => Make("View" + i, 0f, 0f)).ToArray();
	}

	/// <summary>A tool of the level on the tool bar at (100, y) with its tick; tip: targets read it from a child collider.</summary>
	public static ToolInfo Tool(Constant.TOOLS kind, float y = 100f, bool tip = false)
	{
		// All tools of a level share one ToolBar, made on first use.
		GameObject bar = GameObject.Find("ToolBar") ?? Make("ToolBar", 0f, 0f);
		GameObject go = Make(kind.ToString(), 100f, y, bar.transform);
		go.AddComponent<tk2dSprite>();
		Box(go);
		ToolTouchHandler handler = go.AddComponent<ToolTouchHandler>();
		handler.GP_Controller = Gameplay;
		// The home spot is taken after placement, so release returns the tool to (100, y).
		handler.orignalPosition = go.transform.localPosition;
		handler.isColliderDisable = tip;
		if (tip)
			Box(Make("Tip", 100f, y, go.transform));
		ToolInfo info = go.AddComponent<ToolInfo>();
		info.SelectedTool = kind;
		info.toolsController = Tools;
		// The tick sits 30 right of and 30 above the tool, with its pulse off at first.
		info.tickGO = Make("Tick", 130f, y + 30f, go.transform);
		info.tickGO.AddComponent<ScaleUpDownAnimationDone>().enabled = false;
		Tools.toolsCollection = Tools.toolsCollection.Concat(new[] { info }).ToArray();
		return info;
	}

	/// <summary>A target with its sprite and collider on the patient.</summary>
	public static T Target<T>(float x = 500f, float y = 400f) where T : Component, new()
	{
		// Patient is at the origin, so a target's local and world positions match.
		GameObject patient = GameObject.Find("Patient") ?? Make("Patient", 0f, 0f);
		GameObject go = Make(typeof(T).Name, x, y, patient.transform);
		go.AddComponent<tk2dSprite>();
		Box(go);
		return go.AddComponent<T>();
	}

	/// <summary>Presses the tool, moves the pointer to (x, y) and runs the frame in which the tool touches what lies there.</summary>
	public static void Drag(ToolInfo tool, float x = 500f, float y = 400f)
	{
		// The press starts on the tool so the tool is picked; two frames at (x, y) then let the
		// move and the contact take effect.
		Input.mousePosition = tool.transform.position;
		Input.SetMouseButton(0, true);
		Engine.Frame();
		Input.mousePosition = new Vector3(x, y, 0f);
		Engine.Frame();
		Engine.Frame();
	}

	public static void Release()
	{
		Input.SetMouseButton(0, false);
		Engine.Frame();
	}

	public static int Logged(string line)
	{
		// Counts exact matches in the engine log.
		return Engine.Log.Count(l => l == line);
	}
}
