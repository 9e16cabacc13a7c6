/*
 * Animates a powder shaker when the powder tool touches it. The tool GO is sent back, this sprite
 * is shown, and animateObject runs once, guarded by isMoved. The coroutine slides the object left
 * by MoveMargin, pauses, and tips it to 110 degrees. It then starts particles and, after a fixed
 * five seconds, hides the sprite and ticks the tool.
 */
using UnityEngine;
using System.Collections;

public class Powder : MonoBehaviour {

	public GameObject GO;
	public GameObject effetc;
	public int MoveMargin;
	public Color hideColor;
	public Color ShowColor;
	
	bool isMoved;

	// Use this for initialization
	void Start () 
	{
		GetComponent<tk2dSprite>().color=hideColor;
	}

	void OnTriggerEnter(Collider collider)
	{
		ToolInfo info=collider.gameObject.GetComponent<ToolInfo>();
		if(info!=null && (info.SelectedTool.ToString()).Equals(Constant.TOOLS.POWDER.ToString())&& !isMoved)
		{
			GO.GetComponent<ToolTouchHandler>().backToOrignalPos();
			GetComponent<tk2dSprite>().color=ShowColor;
			
			StartCoroutine(animateObject(info));
			isMoved=true;
		}
	}
	
	IEnumerator animateObject(ToolInfo info)
	{
		Vector3 pos1=new Vector3(transform.localPosition.x-MoveMargin, transform.localPosition.y, transform.localPosition.z);
		iTween.MoveTo(gameObject, iTween.Hash("position", pos1, "time", 0.6f,"islocal", true, "easetype", iTween.EaseType.linear,"oncomplete","MoveInComplete"));
		yield return new WaitForSeconds(0.6f);
		yield return new WaitForSeconds(0.6f);
		
		iTween.RotateTo(gameObject, new Vector3(0, 0, 110), 0.5f);
		yield return new WaitForSeconds(0.6f);

		StartCoroutine(particles());
		// This is a fixed delay and does not wait for particles. That loop's 300 waits each last
		// at least one frame, so at 60 fps it also runs about five seconds.
		yield return new WaitForSeconds(5.0f);
		GetComponent<tk2dSprite>().color=hideColor;
		info.UpdateTickWithAnim();
		yield return new WaitForSeconds(0.0f);

	}

	
	IEnumerator particles()
	{
		yield return new WaitForSeconds(0.0f);
		for(int i=0 ;i < 300 ;i++)
		{
			// Plays the spray sound on passes 0, 15, 30 and so on, 20 times across the 300 clones.
			if(i%15==0)
			{
				if(GameObject.FindGameObjectWithTag("SoundsManager")!=null)
				{
					if(GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>()!=null)
						GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Spray();
				}
			}
			GameObject go=(GameObject)Instantiate(effetc);
			// Integer Random.Range excludes its upper bound, so each clone is offset from the
			// prefab's position by 1 to 14 in x and 1 to 9 in y.
			go.transform.position=new Vector3(go.transform.position.x + Random.Range(1,15), go.transform.position.y + Random.Range(1, 10), go.transform.position.z);
			yield return new WaitForSeconds(0.005f);
		}
		
	}
	
}
