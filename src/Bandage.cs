/*
 * Runs the bandage step. Once the tool set in dependentGO reports done, a touch by the bandage
 * tool plays a sound, snaps the tool back, shows this sprite and slides it into place. A coroutine
 * then ticks the touching tool's ToolInfo after the slide. Five seconds later it hides this sprite
 * and targetGO and turns targetGO off. isMoved makes the sequence run once.
 */
using UnityEngine;
using System.Collections;

public class Bandage : MonoBehaviour {

    public GameObject GO;
    public GameObject targetGO;
    public GameObject dependentGO;
    public int MoveMargin;

    public Color hideColor;
    public Color ShowColor;

    private bool isMoved = false;

    public float offset = 1f;
    public float intensity = 0.5f;
	// Use this for initialization
	void Start () {
        GetComponent<tk2dSprite>().color = hideColor;
	}
	
    void OnTriggerEnter(Collider collider)
    {

        // Touches are ignored until the earlier step is finished, so dependentGO must carry a
        // ToolInfo.
        if (dependentGO.GetComponent<ToolInfo>().isDone)
        {
            ToolInfo toolInfo = collider.gameObject.GetComponent<ToolInfo>();
            if (toolInfo != null && toolInfo.SelectedTool.ToString().Equals(Constant.TOOLS.BANDAGE.ToString())
                && !isMoved)
            {

                if (GameObject.FindGameObjectWithTag("SoundsManager") != null &&
        GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
                {
                    GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Bandage();
                }

                GO.GetComponent<ToolTouchHandler>().backToOrignalPos();
                GetComponent<tk2dSprite>().color = ShowColor;
                StartCoroutine(moveToPosition(toolInfo));
                isMoved = true;
            }
        }
    }

    /// <summary>
    /// The 0.6 s wait matches the tween time, so the tick appears as the slide ends. For example,
    /// local x 10 with MoveMargin 40 ends at x 50.
    /// </summary>
    IEnumerator moveToPosition(ToolInfo info)
    {
        // Slides right by MoveMargin in local x.
        Vector3 pos1 = new Vector3(transform.localPosition.x + MoveMargin,
               transform.localPosition.y, transform.localPosition.z);

        iTween.MoveTo(gameObject, iTween.Hash("position", pos1,
           "time", 0.6f,
           "islocal", true,
           "easetype", iTween.EaseType.linear,
           "oncomplete", "MoveInComplete"
       ));

        yield return new WaitForSeconds(0.6f);
        info.UpdateTickWithAnim();
        yield return new WaitForSeconds(5f);
        FadeOutGO(info);
    }

    void FadeOutGO(ToolInfo info)
    {
        GetComponent<tk2dSprite>().color = hideColor;
        targetGO.GetComponent<tk2dSprite>().color = hideColor;
        targetGO.SetActive(false);
    }

   
}
