/*
 * Reveals a stitch sprite when a thread tool touches it, reading ToolInfo from the collider's
 * parent. checkupAllForDone plays the stitch sound, marks this stitch done and counts the done
 * Stitch components under the same parent. The last one to finish returns the tool, ticks it and
 * starts hideScar. After 1.5 s, hideScar deactivates chScar and mgScar, skipping either if it is
 * unassigned.
 */
using UnityEngine;
using System.Collections;

public class Stitch : MonoBehaviour {
	
	public GameObject GO;
	public GameObject chScar;
	public GameObject mgScar;
	public Color hideColor;
	public Color ShowColor;
	public GameObject TargerGO;
	bool isDone;
	// Use this for initialization
	void Start () 
	{
		GetComponent<tk2dSprite>().color=hideColor;
	}
	
	void OnTriggerEnter(Collider collider)
	{
		ToolInfo info=collider.gameObject.transform.parent.gameObject.GetComponent<ToolInfo>();
		if(info!=null)
		{
			// isDone stops a re-entry from playing the sound and re-running the completion check.
			if((info.SelectedTool.ToString()).Equals(Constant.TOOLS.THREAD.ToString()) && !isDone)
			{
				GetComponent<tk2dSprite>().color=ShowColor;
				// TargerGO is optional; when it has a sprite, it takes the same shown colour.
				if(TargerGO!=null && TargerGO.GetComponent<tk2dSprite>()!=null)
						TargerGO.GetComponent<tk2dSprite>().color=ShowColor;
				checkupAllForDone(info);
			}
		}
	}
	void checkupAllForDone(ToolInfo info)
	{
		if(GameObject.FindGameObjectWithTag("SoundsManager")!=null)
		{
			if(GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>()!=null)
				GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Stitch();
		}
		isDone=true;
		Stitch[] arrrays=transform.parent.GetComponentsInChildren<Stitch>();
		int count=0;
		// For example, with four stitches the count reaches 4 only when the fourth is marked done.
		for(int i=0;i< arrrays.Length;i++)
		{
			if(arrrays[i].isDone)
			{
				count++;
			}
		}
		if(count== arrrays.Length)
		{
			// Only the stitch done last gets here, so the tool returns and ticks once.
			GO.GetComponent<ToolTouchHandler>().backToOrignalPos();
			info.UpdateTickWithAnim();
			StartCoroutine(hideScar());
		}
	}
	IEnumerator hideScar()
	{
		yield return new WaitForSeconds(1.5f);
		if(chScar!=null)
		{
			chScar.SetActive(false);		
		}
		if(mgScar!=null)
		{
			mgScar.SetActive(false);
		}
	}
}
