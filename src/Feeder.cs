/*
 * When the FEEDER tool first enters the trigger, this plays a drop sound if a SoundManager is
 * found, sends the tool back, shows the feeder and its drops, and starts Dropping. Dropping opens
 * the Lips sprite and animates three drops, then hides the feeder, closes the lips and ticks the
 * tool. isMoved is set once and never cleared, so the sequence runs at most once.
 */
using UnityEngine;
using System.Collections;

public class Feeder : MonoBehaviour {
	public GameObject GO;
	public GameObject FeederDrops;
	public tk2dSprite Lips;
	public Color hideColor;
	public Color ShowColor;
	
	bool isMoved;

	void Start () 
	{
		GetComponent<tk2dSprite>().color = hideColor;
		FeederDrops.GetComponent<tk2dSprite>().color = hideColor;
	}

	void OnTriggerEnter(Collider collider) 
	{
		ToolInfo info = collider.gameObject.GetComponent<ToolInfo>();
		if(info != null && info.SelectedTool.ToString().Equals(Constant.TOOLS.FEEDER.ToString()) && !isMoved)
		{
			if(GameObject.FindGameObjectWithTag("SoundsManager") != null && GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
			{
				GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Dropfall();
			}
			GO.GetComponent<ToolTouchHandler>().backToOrignalPos();
			GetComponent<tk2dSprite>().color = ShowColor;
			FeederDrops.GetComponent<tk2dSprite>().color = ShowColor;
			StartCoroutine(Dropping(info));
			isMoved = true;
		}
	}

	private IEnumerator Dropping(ToolInfo info)
	{
		Lips.SetSprite("open_mouth");
		
		// The start position is copied first so each drop can be snapped back to it. For example,
		// drops at local (100, 50) fall to (85, 35).
		Vector3 pos1 = new Vector3(FeederDrops.transform.localPosition.x, FeederDrops.transform.localPosition.y, FeederDrops.transform.localPosition.z);
		
		Vector3 pos2 = new Vector3(pos1.x - 15.0f, pos1.y - 15.0f, pos1.z);
	
		iTween.MoveTo(FeederDrops, iTween.Hash("position", pos2,"time", 0.6F, "islocal", true,
		 									"easetype", iTween.EaseType.linear));
											
		// Each drop tweens for 0.6 s and is waited on for 0.8 s, then hidden, reset and paused for
		// 0.3 s. The three drops take about 3.3 s in total.
		yield return new WaitForSeconds(0.8f);
		
		FeederDrops.SetActive(false);
		
		FeederDrops.transform.localPosition = pos1;
			
		yield return new WaitForSeconds(0.3f);
		
		FeederDrops.SetActive(true);
		iTween.MoveTo(FeederDrops, iTween.Hash("position", pos2,"time", 0.6F, "islocal", true,
		 									"easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.8f);
		
		FeederDrops.SetActive(false);
		
		FeederDrops.transform.localPosition = pos1;
			
		yield return new WaitForSeconds(0.3f);
		
		
		FeederDrops.SetActive(true);
		iTween.MoveTo(FeederDrops, iTween.Hash("position", pos2,"time", 0.6F, "islocal", true,
		 									"easetype", iTween.EaseType.linear, "oncomplete", "MoveInComplete"));
		yield return new WaitForSeconds(0.8f);
		
		
		FeederDrops.SetActive(false);
		
		FeederDrops.transform.localPosition = pos1;
			
		yield return new WaitForSeconds(0.3f);
		

		GetComponent<tk2dSprite>().color = hideColor;
		
		Lips.SetSprite("closed_mouth");
		
		info.UpdateTickWithAnim();

		yield return new WaitForSeconds(0);
	}
}
