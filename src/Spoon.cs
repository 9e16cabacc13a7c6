/*
 * Animates a stirring spoon when the spoon tool touches it, then ticks the tool. OnTriggerEnter
 * sends the tool GO back, shows the child sprite and starts animateObject once, guarded by
 * isMoved. The coroutine lowers the object by MoveMargin, then runs rotate alongside four
 * left-right sweeps, each with a sound. Finally it hides the child and calls UpdateTickWithAnim.
 */
using UnityEngine;
using System.Collections;

public class Spoon : MonoBehaviour {
	
	public GameObject GO;
	public GameObject child;
	public int MoveMargin;
	public Color hideColor;
	public Color ShowColor;
	bool isMoved;

	// Use this for initialization
	void Start () 
	{
		child.GetComponent<tk2dSprite>().color=hideColor;
	}

	void OnTriggerEnter(Collider collider)
	{
		ToolInfo info=collider.gameObject.GetComponent<ToolInfo>();
		if(info!=null && (info.SelectedTool.ToString()).Equals(Constant.TOOLS.SPOON.ToString())&& !isMoved)
		{
			GO.GetComponent<ToolTouchHandler>().backToOrignalPos();
			child.GetComponent<tk2dSprite>().color=ShowColor;
			
			StartCoroutine(animateObject(info));
			isMoved=true;
		}
	}
	
	IEnumerator animateObject(ToolInfo info)
	{
		Vector3 pos1=new Vector3(transform.localPosition.x, transform.localPosition.y-MoveMargin, transform.localPosition.z);
		iTween.MoveTo(gameObject, iTween.Hash("position", pos1, "time", 0.6f,"islocal", true, "easetype", iTween.EaseType.linear,"oncomplete","MoveInComplete"));
		yield return new WaitForSeconds(0.6f);


		// rotate runs in parallel and is not awaited. Its 16 swings of 0.3 + 0.3 s last 9.6 s,
		// longer than the 8 s of sweeps plus the 0.5 s pause.
		StartCoroutine(rotate());
		for(int i=0;i< 4 ;i++)
		{
			if(GameObject.FindGameObjectWithTag("SoundsManager")!=null)
			{
				if(GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>()!=null)
					GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Spoon();
			}
		
			// The sweeps use world position: 100 units left over one second, then 100 back, so
			// each pass ends where it began.
			iTween.MoveTo(gameObject, new Vector3(transform.position.x-100, transform.position.y, transform.position.z), 1.0f);
			yield return new WaitForSeconds(1.0f);
			iTween.MoveTo(gameObject, new Vector3(transform.position.x+100, transform.position.y, transform.position.z), 1.0f);
			yield return new WaitForSeconds(1.0f);
		}
		yield return new WaitForSeconds(0.5f);
		child.GetComponent<tk2dSprite>().color=hideColor;
		info.UpdateTickWithAnim();
		yield return new WaitForSeconds(0.0f);

	}

	IEnumerator rotate()
	{
		// The child rocks between +35 and -35 degrees, taking 0.3 s for each tilt.
		for(int i=0;i< 16;i++)
		{
			iTween.RotateTo(child.gameObject, new Vector3(0, 0, 35), 0.3f);
			yield return new WaitForSeconds(0.3f);
			
			iTween.RotateTo(child.gameObject, new Vector3(0, 0, -35), 0.3f);
			yield return new WaitForSeconds(0.3f);
		}
	}

}
