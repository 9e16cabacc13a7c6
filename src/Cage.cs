using UnityEngine;
using System.Collections;

/// <summary>
/// A cage that appears and drops by MoveMargin when the CAGE tool touches it, then marks the tool
/// done.
/// </summary>
public class Cage : MonoBehaviour
{

    public GameObject GO;
    public int MoveMargin;
    public Color hideColor;
    public Color ShowColor;
    private bool isMoved = false;
    // Use this for initialization
    void Start()
    {
        GetComponent<tk2dSprite>().color = hideColor;
    }

    void OnTriggerEnter(Collider collider)
    {
        ToolInfo toolInfo = collider.gameObject.GetComponent<ToolInfo>();
        // isMoved is not checked here, so every touch drops the tool again and recolours the cage.
        // The coroutine ignores touches once the first drop has started.
        if (toolInfo != null && toolInfo.SelectedTool.ToString().Equals(Constant.TOOLS.CAGE.ToString()))
        {
            GO.GetComponent<ToolTouchHandler>().backToOrignalPos();
            GetComponent<tk2dSprite>().color = ShowColor;
            StartCoroutine(moveToPosition(toolInfo));
        }
    }

    IEnumerator moveToPosition(ToolInfo info)
    {
        // isMoved is set as the drop starts, so a touch during the drop starts no second drop or tick.
        if (!isMoved)
        {
            isMoved = true;
            if (GameObject.FindGameObjectWithTag("SoundsManager") != null &&
        GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
            {
                GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Cagein();
            }
            Vector3 pos1 = new Vector3(transform.localPosition.x,
                       transform.localPosition.y - MoveMargin, transform.localPosition.z);

            iTween.MoveTo(gameObject, iTween.Hash("position", pos1,
               "time", 1f,
               "islocal", true,
               "easetype", iTween.EaseType.spring,
               "oncomplete", "MoveInComplete"
           ));
            yield return new WaitForSeconds(1f);
            info.UpdateTickWithAnim();
        }
        yield return new WaitForSeconds(0);
    }

    /// <summary>
    /// iTween calls this by name as the oncomplete callback.
    /// </summary>
    void MoveInComplete()
    {
        isMoved = true;
    }
}
