/*
 * Drives each target component through its response to a tool. A helper builds a level, wires the
 * target to the tool and drags the tool onto it. The test then steps the engine clock and checks
 * alpha, position, rotation, sound slots and the tool's tick. Most waits run just short of a
 * change and then add one frame, so a change that comes early or late fails. Every test starts
 * from World.Level, so tests share only these static helpers.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Each tool's task on its target, from the drag to the tick.</summary>
public class TargetTests
{
	/// <summary>
	/// A level with the tool and its target, wired as a scene would (the target's GO is the tool, its
	/// ShowColor white); setup adds the rest, then the tool is dragged onto the target.
	/// </summary>
	static ToolInfo Use<T>(Constant.TOOLS kind, out T target, Action<T> setup = null, bool tip = false) where T : Component, new()
	{
		// World.Level resets the engine and the shared statics, so the tool and the target have to
		// be made after it.
		World.Level();
		ToolInfo tool = World.Tool(kind, tip: tip);
		target = World.Target<T>();
		// The fields are found by name because target types differ; a type with no public GO or
		// ShowColor field is left as it is.
		if (typeof(T).GetField("GO") != null)
			typeof(T).GetField("GO").SetValue(target, tool.gameObject);
		if (typeof(T).GetField("ShowColor") != null)
			typeof(T).GetField("ShowColor").SetValue(target, World.Shown);
		// Setup runs before the drag, so extra objects and margins are in place on the first frame
		// of contact.
		if (setup != null)
			setup(target);
		// With no coordinates, Drag takes the pointer to (500, 400), the default spot of
		// World.Target.
		World.Drag(tool);
		return tool;
	}

	/// <summary>
	/// Passing a Transform lets tests read child or BehindGO sprites the same way as the target's
	/// own.
	/// </summary>
	static float Alpha(Component c)
	{
		return c.GetComponent<tk2dSprite>().color.a;
	}

	/// <summary>The tool is used again while its target is still moving; the target's move and the tick happen once.</summary>
	static void Again(ToolInfo tool, Component target)
	{
		// The second drag goes to x 500 at the target's current y, so it lands on the target even
		// while it moves vertically.
		World.Release();
		World.Drag(tool, 500f, target.transform.position.y);
	}

	static int Ticks(ToolInfo tool)
	{
		// The "Level1" prefix matches World.Level's default level.
		return GA.Events.Count(e => e == "Level1:" + tool.SelectedTool + ":Completed");
	}

	static GameObject Sprite(string name, float x = 0f, float y = 0f, Transform parent = null)
	{
		return World.Add<tk2dSprite>(name, x, y, parent).gameObject;
	}

	[Fact]
	public void TowelRubsDirtAwayAndTicksOnceEveryPatchIsClean()
	{
		World.Level();
		// The ice bag is at y 200 and the towel at y 100; the two patches are at x 500 and x 600,
		// both at y 400.
		ToolInfo iceBag = World.Tool(Constant.TOOLS.ICEBAG, 200f), towel = World.Tool(Constant.TOOLS.TOWEL);
		Durt first = World.Target<Durt>(), second = World.Target<Durt>(600f);
		first.BehindGO = Sprite("Behind");
		// After 2.1 seconds of ice bag the first patch still has alpha 1 and slot 2 is silent, so
		// only the towel acts on the dirt.
		World.Drag(iceBag);
		Engine.Run(2.1f);
		Assert.Equal(1f, Alpha(first));
		Assert.False(World.Playing(2));
		World.Release();
		// The towel starts slot 2 on contact and in 2.1 seconds clears the patch and its BehindGO.
		World.Drag(towel);
		Assert.True(World.Playing(2));
		Engine.Run(2.1f);
		Assert.Equal(0f, Alpha(first));
		Assert.Equal(0f, Alpha(first.BehindGO.transform));
		// The second patch is still dirty, so there is no tick yet.
		Assert.False(towel.tickGO.activeSelf);
		// Moving the pointer without releasing carries the towel to the second patch; the tick
		// comes only once that patch is clean too.
		Input.mousePosition = new Vector3(600f, 400f, 0f);
		Engine.Run(2.2f);
		Assert.Equal(0f, Alpha(second));
		Assert.True(towel.tickGO.activeSelf);
	}

	/// <summary>
	/// The tool fades the target, and its BehindGO where it has one, from one alpha to the other over
	/// two seconds of contact (half way after one), then ticks; sound: the slot that plays on contact.
	/// </summary>
	static void Fades<T>(Constant.TOOLS kind, float from, float to, int sound = -1, bool tip = false, bool behind = false) where T : Component, new()
	{
		T target;
		// Setting the start alpha before the drag makes the fade begin from from on the first
		// contact.
		ToolInfo tool = Use<T>(kind, out target, t => {
			t.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, from);
			if (behind)
				typeof(T).GetField("BehindGO").SetValue(t, Sprite("Behind"));
		}, tip);
		// A negative sound skips the sound check.
		Assert.True(sound < 0 || World.Playing(sound));
		Engine.Run(1f);
		// The band holds either way: at one second a fade from 1 to 0 gives about 0.5, and so does
		// 0 to 1.
		Assert.InRange(Alpha(target), 0.4f, 0.6f);
		Assert.False(tool.tickGO.activeSelf);
		// The 0.1 seconds past two seconds leaves room for frame steps, so the fade has surely
		// finished.
		Engine.Run(1.1f);
		Assert.Equal(to, Alpha(target));
		if (behind)
			Assert.Equal(to, Alpha(GameObject.Find("Behind").transform));
		Assert.True(tool.tickGO.activeSelf);
	}

	[Fact]
	public void TowelWipesARunnyNose()
	{
		Fades<RunningNose>(Constant.TOOLS.TOWEL, 1f, 0f);
	}

	[Fact]
	public void HairBrushClearsHair()
	{
		Fades<Hairs>(Constant.TOOLS.HAIR_BRUSH, 1f, 0f, 3, true, true);
	}

	[Fact]
	public void BlushBrushFadesBlushIn()
	{
		Fades<Blushon>(Constant.TOOLS.BLUSHON, 0f, 1f, 2, true, true);
	}

	[Fact]
	public void LipstickFadesLipsIn()
	{
		Fades<Lips>(Constant.TOOLS.LIPSTICK, 0f, 1f, 2, true, true);
	}

	[Fact]
	public void RazorShavesTheBeard()
	{
		Fades<Beard>(Constant.TOOLS.SHAVING_RAZOR, 1f, 0f, 5, true, true);
	}

	[Fact]
	public void HairSprayFadesHairWithItsSound()
	{
		Fades<HairMale>(Constant.TOOLS.HAIR_SPRAY, 1f, 0f, 6, true);
	}

	[Fact]
	public void IceBagFadesABruise()
	{
		Fades<Bruise>(Constant.TOOLS.ICEBAG, 1f, 0f, 2);
	}

	[Fact]
	public void DressShowsSlidesAndTicks()
	{
		Dress cloth;
		ToolInfo dress = Use(Constant.TOOLS.DRESS, out cloth);
		// On contact the dress is already back at its bar spot (100, 100), the cloth is visible
		// and slot 4 plays.
		Assert.Equal(new Vector3(100f, 100f, 0f), dress.transform.localPosition);
		Assert.Equal(1f, Alpha(cloth));
		Assert.True(World.Playing(4));
		// 0.58 seconds stops just short of the slide's end; the next frame brings the cloth to x
		// 570, 70 right of its start at 500, and the tick.
		Engine.Run(0.58f);
		Assert.False(dress.tickGO.activeSelf);
		Engine.Frame();
		Assert.Equal(570f, cloth.transform.localPosition.x, 3);
		Assert.True(dress.tickGO.activeSelf);
	}

	[Fact]
	public void GlovesTickOnceEveryGloveHasMoved()
	{
		Gloves first, second = null;
		// The second glove shares the first glove's GO, so one tool drives both; it is made in
		// setup so it exists before the drag.
		ToolInfo gloves = Use(Constant.TOOLS.GLOVES, out first, g => { second = World.Target<Gloves>(600f); second.GO = g.GO; });
		Engine.Run(0.6f);
		// Each glove moves 40 to the right: 500 to 540 and 600 to 640.
		Assert.Equal(540f, first.transform.localPosition.x, 3);
		Assert.False(gloves.tickGO.activeSelf);
		// One glove alone gives no tick, so the tool is dragged again to x 600.
		World.Release();
		World.Drag(gloves, 600f);
		Engine.Run(0.6f);
		Assert.Equal(640f, second.transform.localPosition.x, 3);
		Assert.True(gloves.tickGO.activeSelf);
	}

	[Fact]
	public void CrownShowsSlidesUpAndTicks()
	{
		Crown crown;
		ToolInfo tool = Use(Constant.TOOLS.CROWN, out crown);
		Assert.Equal(1f, Alpha(crown));
		Engine.Run(0.6f);
		// The crown rises from 400 to 470 within 0.6 seconds.
		Assert.Equal(470f, crown.transform.localPosition.y, 3);
		Assert.True(tool.tickGO.activeSelf);
	}

	[Fact]
	public void SaddleShowsSlidesDownAndTicks()
	{
		Saddle saddle;
		ToolInfo tool = Use(Constant.TOOLS.SADDLE, out saddle);
		Assert.True(World.Playing(4));
		Engine.Run(0.3f);
		// Touching again halfway through the slide must not restart it; the saddle stays at 330
		// (400 − 70) and only one completion is logged.
		Again(tool, saddle);
		Engine.Run(0.22f);
		Assert.Equal(330f, saddle.transform.localPosition.y, 3);
		Assert.True(tool.tickGO.activeSelf);
		Engine.Run(1f);
		Assert.Equal(330f, saddle.transform.localPosition.y, 3);
		Assert.Equal(1, Ticks(tool));
	}

	[Fact]
	public void CageDropsWithASpringAndTicks()
	{
		Cage cage;
		// MoveMargin 50 sets where the cage rests: 400 − 50 = 350.
		ToolInfo tool = Use(Constant.TOOLS.CAGE, out cage, c => c.MoveMargin = 50);
		Assert.True(World.Playing(13));
		Engine.Run(0.4f);
		// At 0.4 seconds it is below 350, overshooting before it settles back.
		Assert.True(cage.transform.localPosition.y < 350f);
		Again(tool, cage);
		Engine.Run(0.52f);
		Assert.Equal(350f, cage.transform.localPosition.y, 3);
		Assert.True(tool.tickGO.activeSelf);
		Engine.Run(1f);
		Assert.Equal(350f, cage.transform.localPosition.y, 3);
		Assert.Equal(1, Ticks(tool));
	}

	[Fact]
	public void BandageWaitsForItsDependentToolThenTicksAndHidesFiveSecondsLater()
	{
		World.Level();
		ToolInfo tool = World.Tool(Constant.TOOLS.BANDAGE), iceBag = World.Tool(Constant.TOOLS.ICEBAG, 200f);
		Bandage bandage = World.Target<Bandage>();
		// Wired by hand instead of through Use because it also needs a dependent tool and a wound
		// object.
		bandage.GO = tool.gameObject;
		bandage.ShowColor = World.Shown;
		bandage.MoveMargin = 30;
		bandage.dependentGO = iceBag.gameObject;
		bandage.targetGO = Sprite("Wound", 500f, 300f);
		World.Drag(tool);
		// Before the ice bag has ticked, the drag does nothing: after 0.7 seconds the bandage is
		// hidden and slot 12 is silent.
		Engine.Run(0.7f);
		Assert.Equal(0f, Alpha(bandage));
		Assert.False(World.Playing(12));
		// Ticking the ice bag directly meets the dependency, but the bandage must be dragged again
		// to start.
		iceBag.UpdateTickWithAnim();
		World.Release();
		World.Drag(tool);
		Assert.Equal(1f, Alpha(bandage));
		Assert.True(World.Playing(12));
		Engine.Run(0.6f);
		// It moves by its MoveMargin of 30, from 500 to 530.
		Assert.Equal(530f, bandage.transform.localPosition.x, 3);
		Assert.True(tool.tickGO.activeSelf);
		// At 0.6 + 4.98 seconds the wound still shows; the next frame passes five seconds after
		// the tick and hides the bandage and the wound.
		Engine.Run(4.98f);
		Assert.True(bandage.targetGO.activeSelf);
		Engine.Frame();
		Assert.Equal(0f, Alpha(bandage));
		Assert.False(bandage.targetGO.activeSelf);
	}

	[Fact]
	public void ThreadStitchesTheScarThenTheScarsHide()
	{
		Stitch first, second = null;
		// Both stitches share one scar, so a single hide can be checked.
		GameObject scar = World.Make("Scar", 0f, 0f);
		ToolInfo thread = Use(Constant.TOOLS.THREAD, out first, s => {
			second = World.Target<Stitch>(530f);
			second.GO = s.GO;
			second.ShowColor = World.Shown;
			s.chScar = second.chScar = scar;
		}, true);
		Assert.Equal(1f, Alpha(first));
		Assert.Equal(1f, Alpha(second));
		Assert.True(World.Playing(11));
		Assert.Equal(new Vector3(100f, 100f, 0f), thread.transform.localPosition);
		// The thread ticks on the same drag that shows the stitches, and it is already back home.
		Assert.True(thread.tickGO.activeSelf);
		// The scar stays until just before 1.5 seconds; one more frame hides it.
		Engine.Run(1.48f);
		Assert.True(scar.activeSelf);
		Engine.Frame();
		Assert.False(scar.activeSelf);
		// Dragging again after the tick must not log a second completion.
		World.Release();
		World.Drag(thread);
		Engine.Run(2f);
		Assert.Equal(1, Ticks(thread));
	}

	[Fact]
	public void SpoonDropsSweepsFourTimesWhileItsChildWobblesThenTicks()
	{
		Spoon spoon;
		// The medicine is a child of the spoon, so it moves with it and its tilt can be read.
		ToolInfo tool = Use(Constant.TOOLS.SPOON, out spoon, s => { s.MoveMargin = 50; s.child = Sprite("Medicine", 500f, 400f, s.transform); });
		Assert.Equal(1f, Alpha(spoon.child.transform));
		Engine.Run(0.6f);
		// The spoon first drops by its margin, from 400 to 350, and one second later has swept to
		// x 400 while the child tilts.
		Assert.Equal(350f, spoon.transform.localPosition.y, 3);
		Engine.Run(1f);
		Assert.Equal(400f, spoon.transform.position.x, 3);
		Assert.NotEqual(0f, spoon.child.transform.eulerAngles.z);
		Assert.True(World.Playing(7));
		// The sweeps end just after 0.6 + 1 + 7.48 seconds; the next frame returns the spoon to x
		// 500, hides the child and ticks.
		Engine.Run(7.48f);
		Assert.False(tool.tickGO.activeSelf);
		Engine.Frame();
		Assert.Equal(500f, spoon.transform.position.x, 3);
		Assert.Equal(0f, Alpha(spoon.child.transform));
		Assert.True(tool.tickGO.activeSelf);
	}

	[Fact]
	public void PotionTiltsDropsTenTimesThenTicksItselfAndTheContainer()
	{
		Potion potion;
		ToolInfo container = null;
		ToolInfo tool = Use(Constant.TOOLS.POTION, out potion, p => {
			p.MoveMargin = 50;
			p.child = Sprite("Bottle", 500f, 400f, p.transform);
			p.drop = Sprite("Drop", 450f, 380f);
			p.drop1 = Sprite("Drop1", 450f, 380f);
			p.containerInfo = container = World.Tool(Constant.TOOLS.CONTAINER, 200f);
		});
		Assert.False(potion.drop.activeSelf);
		Engine.Run(1.8f);
		// By 1.8 seconds the potion has moved from 500 to 450 by its margin and tilted its bottle
		// to 110 degrees.
		Assert.Equal(450f, potion.transform.localPosition.x, 3);
		Assert.Equal(110f, potion.child.transform.eulerAngles.z, 3);
		Assert.True(potion.drop.activeSelf && potion.drop1.activeSelf);
		Assert.True(World.Playing(8));
		// The drops end just after 1.8 + 5.88 seconds; the next frame hides the potion and ticks
		// it, and the container ticks half a second later.
		Engine.Run(5.88f);
		Assert.False(tool.tickGO.activeSelf);
		Engine.Frame();
		Assert.Equal(0f, Alpha(potion));
		Assert.True(tool.tickGO.activeSelf);
		Assert.False(container.tickGO.activeSelf);
		Engine.Run(0.5f);
		Assert.True(container.tickGO.activeSelf);
	}

	[Fact]
	public void TestTubeTiltsDripsTenTimesHidesAndTicks()
	{
		TestTube tube;
		ToolInfo tool = Use(Constant.TOOLS.TESTTUBE, out tube, t => { t.MoveMargin = 50; t.drop = Sprite("Drop", 450f, 380f); });
		Engine.Run(1.8f);
		// Here the tube itself tilts, with no child.
		Assert.Equal(110f, tube.transform.eulerAngles.z, 3);
		Assert.True(tube.drop.activeSelf);
		Assert.True(World.Playing(8));
		// Dripping ends just after 1.8 + 2.88 seconds; the next frame hides the drop and the tube
		// and ticks.
		Engine.Run(2.88f);
		Assert.False(tool.tickGO.activeSelf);
		Engine.Frame();
		Assert.False(tube.drop.activeSelf);
		Assert.Equal(0f, Alpha(tube));
		Assert.True(tool.tickGO.activeSelf);
	}

	[Fact]
	public void PowderSpraysThreeHundredParticlesAndTicksFiveSecondsAfterTilting()
	{
		Powder powder;
		ToolInfo tool = Use(Constant.TOOLS.POWDER, out powder, p => {
			p.MoveMargin = 50;
			p.effetc = World.Make("Dust", 450f, 420f);
			// Spawned on the effect makes every copy of it add to the shared count.
			p.effetc.AddComponent<ToolTests.Spawned>();
		});
		// Zeroed after setup, so only copies made from here on are counted.
		ToolTests.Spawned.Count = 0;
		Engine.Run(1.82f);
		Assert.Equal(110f, powder.transform.eulerAngles.z, 3);
		Assert.Equal(1, ToolTests.Spawned.Count);
		Assert.True(World.Playing(6));
		// The tick comes just after 1.82 + 4.96 seconds, and one more second brings the total to
		// 300 copies.
		Engine.Run(4.96f);
		Assert.False(tool.tickGO.activeSelf);
		Engine.Frame();
		Assert.Equal(0f, Alpha(powder));
		Assert.True(tool.tickGO.activeSelf);
		Engine.Run(1f);
		Assert.Equal(300, ToolTests.Spawned.Count);
	}

	[Fact]
	public void CupcakeOpensTheLipsShrinksDriftsThenTicksAndStops()
	{
		CupCake cake;
		ToolInfo tool = Use(Constant.TOOLS.CUPCAKE, out cake, c => { c.MoveMargin = 20; c.LipsClose = World.Make("LipsClose", 0f, 0f); c.LipsOpen = World.Make("LipsOpen", 0f, 0f); });
		Assert.True(cake.LipsOpen.activeSelf);
		Assert.False(cake.LipsClose.activeSelf);
		Engine.Run(0.4f);
		// It moves by its margin from 500 to 520; by 2.4 seconds it has shrunk to 0.7 and drifted
		// above y 410.
		Assert.Equal(520f, cake.transform.localPosition.x, 3);
		Engine.Run(2f);
		Assert.Equal(0.7f, cake.transform.localScale.x, 3);
		Assert.True(cake.transform.position.y > 410f);
		// By 4.4 seconds it is hidden, the lips are closed, the tool has ticked and the cake's
		// collider is off.
		Engine.Run(2f);
		Assert.Equal(0f, Alpha(cake));
		Assert.True(cake.LipsClose.activeSelf);
		Assert.False(cake.LipsOpen.activeSelf);
		Assert.True(tool.tickGO.activeSelf);
		Assert.False(cake.collider.enabled);
	}

	[Fact]
	public void GlobeTurnsOtherToolsOffWhileTheBabyShowsThenTicks()
	{
		Globe globe;
		ToolInfo other = null;
		ToolInfo tool = Use(Constant.TOOLS.GLOBE, out globe, g => {
			g.withBabyGO = Sprite("Baby", 520f, 400f);
			other = World.Tool(Constant.TOOLS.GRAMOPHONE, 200f);
			g.OtherTools = new[] { other.gameObject };
		});
		// During the baby scene the globe and the listed tool both have their colliders off, and
		// the globe is already home.
		Assert.False(tool.collider.enabled);
		Assert.False(other.collider.enabled);
		Assert.Equal(new Vector3(100f, 100f, 0f), tool.transform.localPosition);
		// At 3 seconds slot 9 plays, the globe is hidden and the baby shows, with no tick yet.
		Engine.Run(3f);
		Assert.True(World.Playing(9));
		Assert.Equal(0f, Alpha(globe));
		Assert.Equal(1f, Alpha(globe.withBabyGO.transform));
		Assert.False(other.collider.enabled);
		Assert.False(tool.tickGO.activeSelf);
		Engine.Run(1.6f);
		Assert.True(tool.collider.enabled);
		Assert.True(other.collider.enabled);
		Assert.True(tool.tickGO.activeSelf);
	}

	[Fact]
	public void GramophoneLowersPlaysLoopingMusicForTenSecondsThenTicks()
	{
		Gramophone gramophone;
		// MoveMargin 30 lowers it from 400 to 370; the horn is a child, so its scale can be
		// watched.
		ToolInfo tool = Use(Constant.TOOLS.GRAMOPHONE, out gramophone, g => { g.MoveMargin = 30; g.child = Sprite("Horn", 500f, 430f, g.transform); });
		Engine.Run(1f);
		Assert.Equal(370f, gramophone.transform.localPosition.y, 3);
		AudioSource music = World.Sounds.SoundsArray[10];
		Assert.True(music.isPlaying && music.loop);
		Engine.Run(0.5f);
		Assert.True(gramophone.child.transform.localScale.y > 1f);
		// A second drag during playback must not restart the music or its timer.
		Again(tool, gramophone);
		// Playback runs until just after 1 + 0.5 + 9.4 seconds; the next frame stops the music,
		// ends the loop, resets the horn, hides both sprites and ticks.
		Engine.Run(9.4f);
		Assert.True(music.isPlaying);
		Engine.Frame();
		Assert.False(music.isPlaying || music.loop);
		Assert.Equal(Vector3.one, gramophone.child.transform.localScale);
		Assert.True(tool.tickGO.activeSelf);
		Assert.Equal(0f, Alpha(gramophone));
		Assert.Equal(0f, Alpha(gramophone.child.transform));
		Engine.Run(2f);
		Assert.Equal(370f, gramophone.transform.localPosition.y, 3);
		Assert.False(music.isPlaying);
		Assert.Equal(1, Ticks(tool));
	}

	[Fact]
	public void SyrupSpoonOpensTheMouthEmptiesHidesAndTicks()
	{
		SyrupSpoon syrup;
		ToolInfo tool = Use(Constant.TOOLS.SYRUP_SPOON, out syrup, s => { s.SYRUP_SPOON = Sprite("Spoon", 520f, 400f); s.Lips = World.Add<tk2dSprite>("Lips", 500f, 380f); });
		tk2dSprite spoon = syrup.SYRUP_SPOON.GetComponent<tk2dSprite>();
		Assert.Equal("open_mouth", syrup.Lips.CurrentSprite.name);
		Assert.Equal(1f, spoon.color.a);
		// The sprite names mark the stages: empty spoon by 1.6 seconds, hidden by 2.1, then by 2.3
		// the spoon sprite is back and the mouth is closed.
		Engine.Run(1.6f);
		Assert.Equal("spoon_empty", spoon.CurrentSprite.name);
		Engine.Run(0.5f);
		Assert.Equal(0f, spoon.color.a);
		Engine.Run(0.2f);
		Assert.Equal("spoon", spoon.CurrentSprite.name);
		Assert.Equal("closed_mouth", syrup.Lips.CurrentSprite.name);
		Assert.True(tool.tickGO.activeSelf);
	}

	[Fact]
	public void FeederOpensTheMouthDripsThreeTimesThenTicks()
	{
		Feeder feeder;
		ToolInfo tool = Use(Constant.TOOLS.FEEDER, out feeder, f => { f.FeederDrops = Sprite("Drops", 480f, 380f); f.Lips = World.Add<tk2dSprite>("Lips", 500f, 360f); });
		Assert.Equal("open_mouth", feeder.Lips.CurrentSprite.name);
		Assert.True(World.Playing(8));
		// The checks fall at 0.6, 1.7 and 2.8 seconds. Each time the drops are at (465, 365), and
		// 0.2 seconds later they are hidden and back at (480, 380).
		for (int drip = 0; drip < 3; drip++)
		{
			Engine.Run(drip == 0 ? 0.6f : 0.9f);
			Assert.Equal(new Vector3(465f, 365f, 0f), feeder.FeederDrops.transform.position);
			Engine.Run(0.2f);
			Assert.False(feeder.FeederDrops.activeSelf);
			Assert.Equal(new Vector3(480f, 380f, 0f), feeder.FeederDrops.transform.position);
		}
		// At 3.0 seconds there is still no tick; 0.3 seconds later the feeder is hidden, the mouth
		// is closed and the tool has ticked.
		Assert.False(tool.tickGO.activeSelf);
		Engine.Run(0.3f);
		Assert.Equal(0f, Alpha(feeder));
		Assert.Equal("closed_mouth", feeder.Lips.CurrentSprite.name);
		Assert.True(tool.tickGO.activeSelf);
	}
}
