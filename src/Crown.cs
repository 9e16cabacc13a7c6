/*
 * Reacts when a dragged tool enters this piece's trigger. The CROWN or MOUTH_PIECE tool is sent
 * back through its ToolTouchHandler, and the hidden sprite is tinted ShowColor. A coroutine then
 * slides the piece up by MoveMargin local units over 0.6 s and calls UpdateTickWithAnim on the
 * tool's ToolInfo. isMoved is shared by both coroutines and never cleared, so whichever tool
 * arrives first is the only one that slides the piece and ticks.
 */
using UnityEngine;
using System.Collections;

public class Crown : MonoBehaviour {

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
		// Tools are matched by comparing enum names as strings, and colliders without a ToolInfo
		// are ignored. Every matching entry still resets the tool and recolors the sprite, even
		// after the slide has run.
		if(info != null && info.SelectedTool.ToString().Equals(Constant.TOOLS.CROWN.ToString()))
		{
			GO.GetComponent<ToolTouchHandler>().backToOrignalPos();
			GetComponent<tk2dSprite>().color = ShowColor;
			StartCoroutine(moveCrownToPosition(info));
		}
		else if(info != null && info.SelectedTool.ToString().Equals(Constant.TOOLS.MOUTH_PIECE.ToString()))
		{
			GO.GetComponent<ToolTouchHandler>().backToOrignalPos();
			GetComponent<tk2dSprite>().color = ShowColor;
			StartCoroutine(moveMouthPieceToPosition(info));
		}
	}

	private IEnumerator moveCrownToPosition(ToolInfo info)
	{
		// isMoved is set as the slide starts, so a second entry during the 0.6 s slide starts no
		// other slide or tick.
		if(!isMoved)
		{
			isMoved = true;
			// With MoveMargin 70 a piece at local y 100 ends at y 170.
			Vector3 pos1 = new Vector3(transform.localPosition.x, transform.localPosition.y + MoveMargin, transform.localPosition.z);
			iTween.MoveTo(gameObject, iTween.Hash("position", pos1,"time", 0.6F, "islocal", true,
		 									"easetype", iTween.EaseType.linear, "oncomplete", "MoveInComplete"));
			yield return new WaitForSeconds(0.6f);
			info.UpdateTickWithAnim();
		}

		yield return new WaitForSeconds(0);
	}

	private IEnumerator moveMouthPieceToPosition(ToolInfo info)
	{
		if(!isMoved)
		{
			isMoved = true;
			Vector3 pos1 = new Vector3(transform.localPosition.x, transform.localPosition.y + MoveMargin, transform.localPosition.z);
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
