/*
 * When the DRESS or UNDERWEAR tool enters the trigger, this plays the dress-change sound, sends
 * the tool back, shows the sprite and slides it right by MoveMargin over 0.6 s, then updates the
 * tool's tick. Only the first accepted entry slides and ticks. Later entries still replay the
 * sound and recolor.
 */
using UnityEngine;
using System.Collections;

public class Dress : MonoBehaviour {

	public GameObject GO;
	public int MoveMargin = 70;
	public Color hideColor;
	public Color ShowColor;
	bool isMoved;
	
	void Start () 
	{
		GetComponent<tk2dSprite>().color = hideColor;
	}

	void OnTriggerEnter(Collider collider) 
	{
		ToolInfo info = collider.gameObject.GetComponent<ToolInfo>();
		if(info != null)
		{
			if(info.SelectedTool.ToString().Equals(Constant.TOOLS.DRESS.ToString()) || 
			info.SelectedTool.ToString().Equals(Constant.TOOLS.UNDERWEAR.ToString()))
			{
				// The tagged object is looked up again on each call. If either the object or its
				// SoundManager is missing, the sound is skipped and the rest still runs.
				if(GameObject.FindGameObjectWithTag("SoundsManager") != null && GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
				{
					GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().DressChange();
				}
				GO.GetComponent<ToolTouchHandler>().backToOrignalPos();
				GetComponent<tk2dSprite>().color = ShowColor;
				StartCoroutine(moveToPosition(info));
			}
		}
	}

	private IEnumerator moveToPosition(ToolInfo info)
	{
		// isMoved is set as the slide starts, so entries during the 0.6 s slide stop here.
		if(!isMoved)
		{
			isMoved = true;
			Vector3 pos1 = new Vector3(transform.localPosition.x + MoveMargin, transform.localPosition.y, transform.localPosition.z);
			iTween.MoveTo(gameObject, iTween.Hash("position", pos1,"time", 0.6F, "islocal", true,
		 									"easetype", iTween.EaseType.linear, "oncomplete", "MoveInComplete"));
			yield return new WaitForSeconds(0.6f);
			info.UpdateTickWithAnim();
		}

		yield return new WaitForSeconds(0);
	}

	private void MoveInComplete()
	{
		isMoved = true;
	}
}
