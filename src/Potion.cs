/*
 * Plays a pouring animation when the potion tool enters its trigger, then ticks both the tool and
 * a container. OnTriggerEnter sends the tool GO back, shows this sprite and its child, and starts
 * animateObject once, guarded by isMoved. The coroutine slides this object left by MoveMargin,
 * slides the child 150 units left and tips it to 110 degrees. It then runs ten drop cycles, each
 * with a sound, before hiding the sprites and ticking info and then containerInfo.
 */
using UnityEngine;
using System.Collections;

public class Potion : MonoBehaviour {

	public GameObject GO;
	public GameObject child;
	public GameObject drop;
	public GameObject drop1;

	public int MoveMargin;
	public Color hideColor;
	public Color ShowColor;
	public ToolInfo containerInfo;

	bool isMoved;

	// Use this for initialization
	void Start () 
	{
		child.GetComponent<tk2dSprite>().color=hideColor;
		GetComponent<tk2dSprite>().color=hideColor;
		drop.SetActive(false);
		drop1.SetActive(false);
	}

	void OnTriggerEnter(Collider collider)
	{
		ToolInfo info=collider.gameObject.GetComponent<ToolInfo>();
		// Unlike the lip and stitch pieces, ToolInfo is read from the collider's own object.
		if(info!=null && (info.SelectedTool.ToString()).Equals(Constant.TOOLS.POTION.ToString())&& !isMoved)
		{
			GO.GetComponent<ToolTouchHandler>().backToOrignalPos();
			child.GetComponent<tk2dSprite>().color=ShowColor;
			GetComponent<tk2dSprite>().color=ShowColor;
			
			StartCoroutine(animateObject(info));
			// The flag is set in the same frame the coroutine starts, so a later entry during or
			// after the animation is ignored.
			isMoved=true;
		}
	}

	IEnumerator animateObject(ToolInfo info)
	{
		Vector3 pos1=new Vector3(transform.localPosition.x-MoveMargin, transform.localPosition.y, transform.localPosition.z);
		iTween.MoveTo(gameObject, iTween.Hash("position", pos1, "time", 0.6f,"islocal", true, "easetype", iTween.EaseType.linear,"oncomplete","MoveInComplete"));
		// Each wait matches its tween time, so the next step begins once the previous move has
		// finished.
		yield return new WaitForSeconds(0.6f);
		
		Vector3 pos3=new Vector3(child.transform.localPosition.x-150, child.transform.localPosition.y, child.transform.localPosition.z);
		iTween.MoveTo(child.gameObject, iTween.Hash("position", pos3, "time", 0.6f,"islocal", true, "easetype", iTween.EaseType.linear,"oncomplete","MoveInComplete"));
		yield return new WaitForSeconds(0.6f);
		
		iTween.RotateTo(child.gameObject, new Vector3(0, 0, 110), 0.5f);
		yield return new WaitForSeconds(0.6f);
		drop.SetActive(true);
		drop1.SetActive(true);
		// drop1 gets only 0.2 s of its 0.3 s fall before it is reset, so its start is stored here.
		// drop, by contrast, finishes its fall and is moved back by its own 10-unit offset.
		Vector3 drop1Pos=drop1.transform.position;
		// Each pass takes about 0.3 + 0.2 + 0.04 = 0.54 s, so the ten drops last roughly 5.4 s.
		for(int i=0;i< 10 ;i++)
		{
			drop.GetComponent<tk2dSprite>().color=ShowColor;
			drop1.GetComponent<tk2dSprite>().color=ShowColor;
			if(GameObject.FindGameObjectWithTag("SoundsManager")!=null)
			{
				if(GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>()!=null)
					GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Dropfall();
			}
			iTween.MoveTo(drop, new Vector3(drop.transform.position.x, drop.transform.position.y-10, drop.transform.position.z), 0.3f);
			yield return new WaitForSeconds(0.3f);
			
			iTween.MoveTo(drop1, new Vector3(drop1.transform.position.x, drop1.transform.position.y-40, drop1.transform.position.z), 0.3f);
			yield return new WaitForSeconds(0.2f);
			
			drop.GetComponent<tk2dSprite>().color=hideColor;
			drop1.GetComponent<tk2dSprite>().color=hideColor;
			// The drops are hidden first, then snapped back up to where they started, ready for the
			// next pass.
			iTween.MoveTo(drop, new Vector3(drop.transform.position.x, drop.transform.position.y+10, drop.transform.position.z), 0.01f);
			iTween.MoveTo(drop1, drop1Pos, 0.01f);
			yield return new WaitForSeconds(0.04f);
		}
		yield return new WaitForSeconds(0.5f);
		child.GetComponent<tk2dSprite>().color=hideColor;
		GetComponent<tk2dSprite>().color=hideColor;
		info.UpdateTickWithAnim();
		yield return new WaitForSeconds(0.5f);
		// The container ticks half a second after the tool.
		containerInfo.UpdateTickWithAnim();
		yield return new WaitForSeconds(0.0f);

	}

	IEnumerator drops()
	{
		yield return new WaitForSeconds(0.0f);
		
	}

}
