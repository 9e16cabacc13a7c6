/*
 * Holds one tool's kind and completion state and shows its completion tick. A step script calls
 * UpdateTickWithAnim, which records the analytics event and marks the tool done. It then runs a
 * coroutine that plays a sound, pulses the tick once and moves it to tickTargetPos. The coroutine
 * ends by asking the ToolsController whether every tool in the level is done. updateSpriteOnTap
 * swaps the tool's sprite between pressed and released art.
 */
using UnityEngine;
using System.Collections;

public class ToolInfo : MonoBehaviour
{
    public Constant.TOOLS SelectedTool;
    public ToolsController toolsController;
    public GameObject tickGO;
    public Vector3 tickTargetPos;
    /// <summary>
    /// UpdateTickWithAnim sets this. ToolsController counts it, and Bandage reads it through
    /// dependentGO to gate its own step.
    /// </summary>
    public bool isDone;
    /// <summary>
    /// Stays true after the first tick, so the scale pulse plays only once per tool.
    /// </summary>
    public bool isAnimDone;

	// Use this for initialization
	void Start ()
    {
        // The tick stays hidden until the tool's step completes; tickGO must be assigned, since
        // Start uses it directly.
        tickGO.SetActive(false);
	}

    public void UpdateTickWithAnim()
    {
        // Each call sends the completion event and starts the coroutine again, so a repeated call
        // moves the tick and checks the level again.
        GameEvents.ToolCompleteEvent(Constant.CurrentLevel, SelectedTool);
        isDone = true;
        tickGO.SetActive(true);
        StartCoroutine(scaleUpDown(tickGO));
    }

    IEnumerator scaleUpDown(GameObject go)
    {
        if (GameObject.FindGameObjectWithTag("SoundsManager") != null &&
            GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
        {
            GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Tick();
        }
        // The tick object needs a ScaleUpDownAnimationDone component. It is enabled for one
        // second, then the original scale is restored and the component is turned off.
        if (!isAnimDone)
        {
            go.GetComponent<ScaleUpDownAnimationDone>().enabled = true;
            yield return new WaitForSeconds(1);
            go.GetComponent<ScaleUpDownAnimationDone>().SetOrignalScale();
            go.GetComponent<ScaleUpDownAnimationDone>().enabled = false;
       }
        isAnimDone = true;

        // The position is local, so tickTargetPos is relative to the tick's parent. The 0.5 s
        // spring tween is still running when the level check below happens 0.1 s later.
        iTween.MoveTo(go.gameObject, iTween.Hash("position", tickTargetPos,
            "time", 0.5f,
            "islocal", true,
            "easetype", iTween.EaseType.spring,
            "oncomplete", "MoveInComplete"
      ));
        yield return new WaitForSeconds(0.1f);
        // isDone was set before this coroutine started, so this tool already counts toward
        // completion.
        toolsController.CheckForlevelComplete();
    }
    public void updateSpriteOnTap(bool isDown)
    {
        // Tools not matched by any branch keep their current sprite. The pressed and released
        // names must exist in the tk2d sprite's collection.
        if (SelectedTool.ToString().Equals(Constant.TOOLS.HAIR_BRUSH.ToString()))
        {
            if (isDown)
            {
                GetComponent<tk2dSprite>().SetSprite("hair_brush_selected");
            }
            else
            {
                GetComponent<tk2dSprite>().SetSprite("hair_brush");
            }
        }
        else if (SelectedTool.ToString().Equals(Constant.TOOLS.BLUSHON.ToString()))
        {
            if (isDown)
            {
                GetComponent<tk2dSprite>().SetSprite("blush_on_brushlarge");
            }
            else
            {
                GetComponent<tk2dSprite>().SetSprite("blush_on_brush");
            }
        }
        else if (SelectedTool.ToString().Equals(Constant.TOOLS.DRESS.ToString()))
        {
            if (isDown)
            {
                GetComponent<tk2dSprite>().SetSprite("dresslarge");
            }
            else
            {
                GetComponent<tk2dSprite>().SetSprite("dress");
            }
        }
        else if (SelectedTool.ToString().Equals(Constant.TOOLS.LIPSTICK.ToString()))
        {
            if (isDown)
            {
                GetComponent<tk2dSprite>().SetSprite("Lipsticklarge");
            }
            else
            {
                GetComponent<tk2dSprite>().SetSprite("lipstick");
            }
        }
        else if (SelectedTool.ToString().Equals(Constant.TOOLS.SHAVING_RAZOR.ToString()))
        {
            if (isDown)
            {
                GetComponent<tk2dSprite>().SetSprite("shaving_razorlarge");
            }
            else
            {
                GetComponent<tk2dSprite>().SetSprite("shaving_razor");
            }
        }
        else if (SelectedTool.ToString().Equals(Constant.TOOLS.HAIR_SPRAY.ToString()))
        {
            if (isDown)
            {
                GetComponent<tk2dSprite>().SetSprite("spray-bottlelarge");
            }
            else
            {
                GetComponent<tk2dSprite>().SetSprite("spray-bottle");
            }
        }
        else if (SelectedTool.ToString().Equals(Constant.TOOLS.THREAD.ToString()))
        {
            if (isDown)
            {
                GetComponent<tk2dSprite>().SetSprite("needle");
            }
            else
            {
                GetComponent<tk2dSprite>().SetSprite("thread");
            }
        }
        else if (SelectedTool.ToString().Equals(Constant.TOOLS.BASE.ToString()))
        {
            if (isDown)
            {
                GetComponent<tk2dSprite>().SetSprite("base_sponge");
            }
            else
            {
                GetComponent<tk2dSprite>().SetSprite("base");
            }
        }
        else if (SelectedTool.ToString().Equals(Constant.TOOLS.FEEDER.ToString()))
        {
            if (isDown)
            {
                GetComponent<tk2dSprite>().SetSprite("feederOnState");
            }
            else
            {
                GetComponent<tk2dSprite>().SetSprite("feeder");
            }
        }
        else if (SelectedTool.ToString().Equals(Constant.TOOLS.TESTTUBE.ToString()))
        {
            if (isDown)
            {
                GetComponent<tk2dSprite>().SetSprite("single_test_tube");
            }
            else
            {
                GetComponent<tk2dSprite>().SetSprite("test_tubes");
            }
        }
        else if (SelectedTool.ToString().Equals(Constant.TOOLS.HAIR_BRUSH_HORSE.ToString()))
        {
            if (isDown)
            {
                GetComponent<tk2dSprite>().SetSprite("hair_brush_down");
            }
            else
            {
                GetComponent<tk2dSprite>().SetSprite("hair_brush");
            }
        }
    }
}
