/*
 * When the CUPCAKE tool enters the trigger, this swaps the closed lips for open ones, returns the
 * tool and shows the sprite, then runs a one-time sequence. The piece slides right by MoveMargin
 * over 0.4 s, then shrinks toward 0.4 scale while drifting 40 units up. After that the sprite is
 * hidden, the lips close, the tool ticks and this object's collider is disabled.
 */
using UnityEngine;
using System.Collections;

public class CupCake : MonoBehaviour {
	public GameObject GO;
	public int MoveMargin;
	public Color hideColor;
	public Color ShowColor;
	public GameObject LipsClose;
	public GameObject LipsOpen;
	
	bool isMoved;

	void Start () 
	{
		GetComponent<tk2dSprite>().color = hideColor;
		LipsClose.SetActive(true);
		LipsOpen.SetActive(false);
	}

	void OnTriggerEnter(Collider collider) 
	{
		ToolInfo info = collider.gameObject.GetComponent<ToolInfo>();
		if(info != null && info.SelectedTool.ToString().Equals(Constant.TOOLS.CUPCAKE.ToString()) && !isMoved)
		{
			LipsClose.SetActive(false);
			LipsOpen.SetActive(true);
			GO.GetComponent<ToolTouchHandler>().backToOrignalPos();
			GetComponent<tk2dSprite>().color = ShowColor;
			StartCoroutine(moveToPositionAndAnimate(info));
			isMoved = true;
		}
	}

	private void disableAllOtherTools()
	{
	}

	private IEnumerator moveToPositionAndAnimate(ToolInfo info)
	{
		Vector3 pos1 = new Vector3(transform.localPosition.x + MoveMargin, transform.localPosition.y, transform.localPosition.z);
	
		iTween.MoveTo(gameObject, iTween.Hash("position", pos1,"time", 0.4F, "islocal", true,
		 									"easetype", iTween.EaseType.linear, "oncomplete", "MoveInComplete"));

		yield return new WaitForSeconds(0.4f);

		iTween.ScaleTo(gameObject, new Vector3( 0.4f, 0.4f, 1f ), 4.0f );
		// Unlike the first tween, this one uses world coordinates and lasts 6 s, so the drift is
		// still running when the 4 s wait ends and the sprite is hidden.
		iTween.MoveTo(gameObject, new Vector3( this.transform.position.x,this.transform.position.y+40.0f, this.transform.position.z ), 6.0f );
		yield return new WaitForSeconds(4.0f);
		GetComponent<tk2dSprite>().color = hideColor;
		LipsClose.SetActive(true);
		LipsOpen.SetActive(false);
		info.UpdateTickWithAnim();
		collider.enabled = false;
		yield return new WaitForSeconds(0);
	}
}
