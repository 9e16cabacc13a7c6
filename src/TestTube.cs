/*
 * Animates a test tube pouring drops when the test tube tool enters its trigger, then ticks the
 * tool. OnTriggerEnter sends the tool GO back, shows this sprite and starts animateObject once,
 * guarded by isMoved. The coroutine slides the object left by MoveMargin, pauses and tips it to
 * 110 degrees. It then runs ten drop cycles, each with a fall sound, before hiding the tube and
 * the drop and calling UpdateTickWithAnim.
 */
using UnityEngine;
using System.Collections;

public class TestTube : MonoBehaviour {

	public GameObject GO;
	public GameObject drop;
	public int MoveMargin;
	public Color hideColor;
	public Color ShowColor;
	
	bool isMoved;

	// Use this for initialization
	void Start () 
	{
		GetComponent<tk2dSprite>().color=hideColor;
		drop.SetActive(false);
	}

	void OnTriggerEnter(Collider collider)
	{
		ToolInfo info=collider.gameObject.GetComponent<ToolInfo>();
		if(info!=null && (info.SelectedTool.ToString()).Equals(Constant.TOOLS.TESTTUBE.ToString())&& !isMoved)
		{
			GO.GetComponent<ToolTouchHandler>().backToOrignalPos();
			GetComponent<tk2dSprite>().color=ShowColor;
			
			StartCoroutine(animateObject(info));
			isMoved=true;
		}
	}

	IEnumerator animateObject(ToolInfo info)
	{
		// The move is in local space, so a MoveMargin of 70, for example, shifts the tube 70 units
		// left relative to its parent.
		Vector3 pos1=new Vector3(transform.localPosition.x-MoveMargin, transform.localPosition.y, transform.localPosition.z);
		iTween.MoveTo(gameObject, iTween.Hash("position", pos1, "time", 0.6f,"islocal", true, "easetype", iTween.EaseType.linear,"oncomplete","MoveInComplete"));
		yield return new WaitForSeconds(0.6f);
		yield return new WaitForSeconds(0.6f);
		
		iTween.RotateTo(gameObject, new Vector3(0, 0, 110), 0.5f);
		yield return new WaitForSeconds(0.6f);
		
		drop.SetActive(true);
		// The start is read after activation and before any fall, so every pass returns the drop
		// to the same spot.
		Vector3 dropPos=drop.transform.position;
		// Each pass lasts about 0.2 + 0.04 = 0.24 s, so all ten take roughly 2.4 s.
		for(int i=0;i< 10 ;i++)
		{
			drop.GetComponent<tk2dSprite>().color=ShowColor;
			if(GameObject.FindGameObjectWithTag("SoundsManager")!=null)
			{
				if(GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>()!=null)
					GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Dropfall();
			}
			iTween.MoveTo(drop, new Vector3(drop.transform.position.x, drop.transform.position.y-50, drop.transform.position.z), 0.3f);
			// The fall is given 0.3 s, but the drop is hidden after 0.2 s, so it never shows the
			// full 50 units.
			yield return new WaitForSeconds(0.2f);
			
			drop.GetComponent<tk2dSprite>().color=hideColor;
			// This returns the drop to where it started, wherever the fall tween has reached by now.
			iTween.MoveTo(drop, dropPos, 0.01f);
			yield return new WaitForSeconds(0.04f);
		}
		yield return new WaitForSeconds(0.5f);
		GetComponent<tk2dSprite>().color=hideColor;
		drop.SetActive(false);
		info.UpdateTickWithAnim();
		yield return new WaitForSeconds(0.0f);

	}

	IEnumerator drops()
	{
		yield return new WaitForSeconds(0.0f);
		
	}

}
