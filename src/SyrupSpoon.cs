/*
 * Feeds syrup when the syrup spoon tool touches this trigger. The tool GO is sent back, the
 * SYRUP_SPOON sprite is shown, and changeSpoon runs once, guarded by isMoved. The coroutine opens
 * the mouth and, after 1.6 s, swaps the spoon to its empty frame. It then hides the spoon and
 * restores the full spoon and the closed mouth before ticking the tool.
 */
using UnityEngine;
using System.Collections;

public class SyrupSpoon : MonoBehaviour {
	
	public GameObject GO;
	public GameObject SYRUP_SPOON;
	public tk2dSprite Lips;
	public Color hideColor;
	public Color ShowColor;
	bool isMoved;

	// Use this for initialization
	void Start () 
	{
		SYRUP_SPOON.GetComponent<tk2dSprite>().color=hideColor;
	}

	void OnTriggerEnter(Collider collider)
	{
		ToolInfo info=collider.gameObject.GetComponent<ToolInfo>();
		if(info!=null && (info.SelectedTool.ToString()).Equals(Constant.TOOLS.SYRUP_SPOON.ToString())&& !isMoved)
		{
			GO.GetComponent<ToolTouchHandler>().backToOrignalPos();
			SYRUP_SPOON.GetComponent<tk2dSprite>().color=ShowColor;
			
			StartCoroutine(changeSpoon(info));
			isMoved=true;
		}
	}
	
	IEnumerator changeSpoon(ToolInfo info)
	{
		Lips.SetSprite("open_mouth");
		yield return new WaitForSeconds(1.6f);
        SYRUP_SPOON.GetComponent<tk2dSprite>().SetSprite("spoon_empty");
		yield return new WaitForSeconds(0.5f);
		SYRUP_SPOON.GetComponent<tk2dSprite>().color=hideColor;
        yield return new WaitForSeconds(0.2f);
		// The frame is reset while the sprite carries hideColor, so the full spoon returns without
		// being seen.
		SYRUP_SPOON.GetComponent<tk2dSprite>().SetSprite("spoon");
		Lips.SetSprite("closed_mouth");
		info.UpdateTickWithAnim();
		yield return new WaitForSeconds(0.0f);

	}
	
}
