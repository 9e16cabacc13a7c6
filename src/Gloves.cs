/*
 * Each glove slides right by MoveMargin over 0.6 s when the GLOVES tool enters its trigger, after
 * a dress-change sound plays and the tool is sent back. Once a glove has slid it counts as done.
 * The glove whose finish brings every Gloves under the same parent to done calls
 * UpdateTickWithAnim, so with two gloves only the second ticks.
 */
using UnityEngine;
using System.Collections;

public class Gloves : MonoBehaviour {

	public GameObject GO;
	public int MoveMargin = 40;
	public Color hideColor;
	public Color ShowColor;
	bool isMoved;
	bool isMoving;
	void Start () 
	{
		GetComponent<tk2dSprite>().color = hideColor;
	}

	void OnTriggerEnter(Collider collider) 
	{
		ToolInfo info = collider.gameObject.GetComponent<ToolInfo>();
		// isMoved is set only when the slide ends, so isMoving stops repeat entries during the 0.6 s
		// slide.
		if(info != null && info.SelectedTool.ToString().Equals(Constant.TOOLS.GLOVES.ToString()) && !isMoved && !isMoving)
		{
			// isMoving is never cleared, so together with isMoved it keeps each glove to a single
			// slide.
			isMoving = true;
			if(GameObject.FindGameObjectWithTag("SoundsManager") != null && GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
			{
				GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().DressChange();
			}
			GO.GetComponent<ToolTouchHandler>().backToOrignalPos();
			GetComponent<tk2dSprite>().color = ShowColor;
			StartCoroutine(moveToPosition(info));
		}
	}

	private IEnumerator moveToPosition(ToolInfo info)
	{
		if(!isMoved)
		{
			Vector3 pos1 = new Vector3(transform.localPosition.x + MoveMargin, transform.localPosition.y, transform.localPosition.z);
		
			iTween.MoveTo(gameObject, iTween.Hash("position", pos1,"time", 0.6F, "islocal", true,
		 									"easetype", iTween.EaseType.linear, "oncomplete", "MoveInComplete"));
			yield return new WaitForSeconds(0.6f);

			checkupAllForDone(info);
		}
		yield return new WaitForSeconds(0);
	}

	private void checkupAllForDone(ToolInfo info)
	{
		isMoved = true;
		Gloves[] gloves = transform.parent.GetComponentsInChildren<Gloves>();
		int count = 0;
		for(int i = 0; i<gloves.Length; i++)
		{
			if(gloves[i].isMoved)
			{
				count++;
			}
		}

		if(count == gloves.Length)
		{
			info.UpdateTickWithAnim();
		}
	}

	/// <summary>
	/// iTween calls this by name when the tween ends. checkupAllForDone also sets isMoved, so
	/// either one may mark the glove first.
	/// </summary>
	private void MoveInComplete()
	{
		isMoved = true;
	}
}
