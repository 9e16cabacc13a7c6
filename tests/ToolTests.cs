/*
 * Checks the touch layer that all tools share: picking, carrying and returning a tool, the held
 * spray's effect, the touch base's callbacks and ray lookups, plain TouchDrag, and the tick
 * animation. Spawned counts copies and Recorder logs callbacks in order, so one assertion can
 * check a whole sequence of gestures.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Picking and dragging tools, the touch base, TouchDrag and the tick.</summary>
public class ToolTests
{
	/// <summary>Counts the copies made of the object it is on (Awake runs on each copy).</summary>
	public class Spawned : MonoBehaviour
	{
		/// <summary>
		/// Static and shared across tests, so each test zeroes it first; World's assembly setting
		/// makes tests run one at a time.
		/// </summary>
		public static int Count;

		void Awake() { Count++; }
	}

	class Recorder : TouchHandler
	{
		public readonly List<string> Calls = new List<string>();

		/// <summary>
		/// A 0.05-second threshold makes the 0.1-second hold below count as long.
		/// </summary>
		public Recorder() { touchLongTriggTime = 0.05f; }

		protected override void OnTouchStart(Vector3 tapPositon, ScreenTouchType touchType) { Calls.Add("start " + tapPositon.x); }

		protected override void OnTouchMoved(Vector3 tapPosition, Vector3 deltaMove, float duration, ScreenTouchType touchType) { Calls.Add("move " + deltaMove.x); }

		protected override void OnTouchEnd(Vector3 tapPosition, float duration, ScreenTouchType touchType) { Calls.Add("end " + touchType); }

		protected override void OnTouchLong() { Calls.Add("long"); }
	}

	[Fact]
	public void PickingAToolSelectsItDragsItAndReleasingSendsItHome()
	{
		World.Level();
		ToolInfo brush = World.Tool(Constant.TOOLS.BLUSHON);
		ToolTouchHandler handler = brush.GetComponent<ToolTouchHandler>();
		// These settings change where the held tool sits and turn off its collider while it is
		// held.
		handler.DragPositionOffsetX = 0.1f;
		handler.isColliderDisable = true;
		HintPanelUIHandler hints = World.Gameplay.HintUIHandler;
		MagnifierUIHandler magnifier = World.Gameplay.MagnifierUIHandler;
		// Both panels get the same destination, so their slides can be checked against it.
		hints.desPos = magnifier.desPos = new Vector3(0f, 600f, 0f);
		World.Drag(brush, 300f, 400f);
		Assert.Equal(new[] { "Level1", "Level1:Start", "Level1:BLUSHON", "Level1:BLUSHON:Start" }, GA.Events);
		Assert.Equal(new Vector3(402.4f, 400f, -7f), brush.transform.position);
		Assert.Equal("blush_on_brushlarge", brush.GetComponent<tk2dSprite>().CurrentSprite.name);
		Assert.False(brush.collider.enabled);
		// Within 0.4 seconds both panels reach the destination, and only the entries at index 2
		// show for this tool.
		Engine.Run(0.4f);
		Assert.Equal(hints.desPos, hints.transform.localPosition);
		Assert.Equal(magnifier.desPos, magnifier.transform.localPosition);
		Assert.Equal(new[] { false, false, true, false, false }, System.Array.ConvertAll(hints.hints, h => h.activeSelf));
		Assert.Equal(new[] { false, false, true, false }, System.Array.ConvertAll(magnifier.MagnifyView, v => v.activeSelf));
		// Release sends the tool home and restores its normal sprite and its collider; the panels
		// are back at zero within 0.3 seconds.
		World.Release();
		Assert.Equal(new Vector3(100f, 100f, 0f), brush.transform.localPosition);
		Assert.Equal("blush_on_brush", brush.GetComponent<tk2dSprite>().CurrentSprite.name);
		Assert.True(brush.collider.enabled);
		Engine.Run(0.3f);
		Assert.Equal(Vector3.zero, hints.transform.localPosition);
		Assert.Equal(Vector3.zero, magnifier.transform.localPosition);
	}

	[Fact]
	public void HeldHairSpraySpawnsItsEffectUpAndLeftEveryFrame()
	{
		World.Level();
		ToolInfo spray = World.Tool(Constant.TOOLS.HAIR_SPRAY);
		GameObject mist = World.Make("Mist", 0f, 0f);
		// Adding Spawned to the source and then zeroing Count leaves only copies counted.
		mist.AddComponent<Spawned>();
		Spawned.Count = 0;
		spray.GetComponent<ToolTouchHandler>().effect = mist;
		World.Drag(spray);
		// The three frames of Drag make eight copies; the first lies left of and above the tool's
		// start at (100, 100).
		Assert.Equal(8, Spawned.Count);
		Vector3 first = GameObject.Find("Mist(Clone)").transform.position;
		Assert.InRange(first.x, 10f, 60f);
		Assert.InRange(first.y, 170f, 200f);
		World.Release();
		// Spawning goes on briefly after release: 0.1 seconds adds four more.
		Engine.Run(0.1f);
		Assert.Equal(12, Spawned.Count);
	}

	[Fact]
	public void TouchBaseReportsStartMoveLongAndOneEndPerRelease()
	{
		World.Level();
		Recorder touch = World.Add<Recorder>("Touch", 0f, 0f);
		// Press at x 10 gives start; holding 0.1 seconds gives long; moving to 40 gives move 30; a
		// still frame adds nothing unless IsTouchMovedConstantlyCalled is set, which gives move 0;
		// release gives end TouchLong.
		Input.mousePosition = new Vector3(10f, 0f, 0f);
		Input.SetMouseButton(0, true);
		Engine.Run(0.1f);
		Input.mousePosition = new Vector3(40f, 0f, 0f);
		Engine.Frame();
		Engine.Frame();
		touch.IsTouchMovedConstantlyCalled = true;
		Engine.Frame();
		touch.IsTouchMovedConstantlyCalled = false;
		World.Release();
		// This frame after the release must not add a second end.
		Engine.Frame();
		// The next press starts at 40 and moves 40 to x 80; a one-frame tap at 80 then gives only
		// start and end.
		Input.SetMouseButton(0, true);
		Engine.Frame();
		Input.mousePosition = new Vector3(80f, 0f, 0f);
		Engine.Run(0.2f);
		World.Release();
		Input.SetMouseButton(0, true);
		Engine.Frame();
		World.Release();
		Assert.Equal(new[] { "start 10", "long", "move 30", "move 0", "end TouchLong", "start 40", "move 40", "end TouchNormal", "start 80", "end TouchNormal" }, touch.Calls);
	}

	[Fact]
	public void TouchBaseFindsTouchedObjectsByRayAndConvertsScreenToWorld()
	{
		World.Level();
		Recorder touch = World.Add<Recorder>("Touch", 0f, 0f);
		touch.Cam = Camera.main;
		GameObject near = World.Make("Near", 200f, 200f), far = World.Make("Far", 200f, 200f);
		near.transform.position = new Vector3(200f, 200f, -5f);
		far.transform.position = new Vector3(200f, 200f, 5f);
		// Far gets its box first, so the near-first order below must come from depth, not from
		// creation order.
		World.Box(far);
		World.Box(near);
		// (205, 195) lies inside both 40-unit boxes at (200, 200); the single lookup returns the
		// nearer one.
		Assert.Same(near, touch.GetTouchedGameObj(new Vector3(205f, 195f, 0f)));
		Assert.Equal(new[] { near, far }, touch.GetTouchedGameObjs(new Vector3(205f, 195f, 0f)));
		// A miss gives null from both lookups, not an empty array.
		Assert.Null(touch.GetTouchedGameObj(new Vector3(600f, 600f, 0f)));
		Assert.Null(touch.GetTouchedGameObjs(new Vector3(600f, 600f, 0f)));
		// Screen x and y pass through unchanged, and z becomes the camera's −10.
		Assert.Equal(new Vector3(5f, 6f, -10f), touch.ConvertScreenToWorld(new Vector3(5f, 6f, 0f)));
	}

	[Fact]
	public void TouchDragMovesWithAnyDragAndSnapsBackKeepingZ()
	{
		World.Level();
		TouchDrag drag = World.Add<TouchDrag>("Drag", 0f, 0f);
		drag.transform.position = new Vector3(100f, 100f, 5f);
		// The press is far from the object at (100, 100), yet the object still follows the pointer
		// and keeps z 5.
		Input.mousePosition = new Vector3(700f, 500f, 0f);
		Input.SetMouseButton(0, true);
		Engine.Frame();
		Input.mousePosition = new Vector3(300f, 200f, 0f);
		Engine.Frame();
		Assert.Equal(new Vector3(300f, 200f, 5f), drag.transform.position);
		World.Release();
		Assert.Equal(new Vector3(100f, 100f, 5f), drag.transform.position);
	}

	[Fact]
	public void TickReportsPulsesForASecondThenMovesToItsTarget()
	{
		World.Level();
		ToolInfo tool = World.Tool(Constant.TOOLS.TOWEL);
		tool.tickTargetPos = new Vector3(0f, 50f, 0f);
		// A frame on its own shows no tick; UpdateTickWithAnim does.
		Engine.Frame();
		Assert.False(tool.tickGO.activeSelf);
		tool.UpdateTickWithAnim();
		// The first two events are skipped; the next two name the tool and its completion.
		Assert.Equal(new[] { "Level1:TOWEL", "Level1:TOWEL:Completed" }, GA.Events.GetRange(2, 2));
		Assert.True(tool.tickGO.activeSelf);
		Assert.True(World.Playing(18));
		// The tick pulses for one second, ends at scale one with its animation off, and by 1.6
		// seconds sits at tickTargetPos.
		Engine.Run(0.5f);
		Assert.NotEqual(Vector3.one, tool.tickGO.transform.localScale);
		Engine.Run(0.5f);
		Assert.Equal(Vector3.one, tool.tickGO.transform.localScale);
		Assert.False(tool.tickGO.GetComponent<ScaleUpDownAnimationDone>().enabled);
		Engine.Run(0.6f);
		Assert.Equal(tool.tickTargetPos, tool.tickGO.transform.localPosition);
	}
}
