using UnityEngine;
using System.Collections;

/// <summary>
/// Saddle that slides down by MoveMargin when the saddle tool touches it.
/// </summary>
public class Saddle : MonoBehaviour {

	
	public GameObject GO;
	public int MoveMargin=70;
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
		// There is no isMoved check here, so the sound, the snap back and the coroutine run on
		// every entry. The coroutine itself skips the move once isMoved is set as the slide starts.
		if(info!=null && (info.SelectedTool.ToString()).Equals(Constant.TOOLS.SADDLE.ToString()))
		{
			if(GameObject.FindGameObjectWithTag("SoundsManager")!=null)
			{
				if(GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>()!=null)
					GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().DressChange();
			}
			GO.GetComponent<ToolTouchHandler>().backToOrignalPos();
			GetComponent<tk2dSprite>().color=ShowColor;
			
			StartCoroutine(moveToPosition(info));
		}
	}


	IEnumerator moveToPosition(ToolInfo info)
	{
		if(!isMoved)
		{
			isMoved=true;
			Vector3 pos1=new Vector3(transform.localPosition.x, transform.localPosition.y-MoveMargin, transform.localPosition.z);
			iTween.MoveTo(gameObject, iTween.Hash("position", pos1, "time", 0.6f,"islocal", true, "easetype", iTween.EaseType.linear,"oncomplete","MoveInComplete"));
			yield return new WaitForSeconds(0.6f);
			info.UpdateTickWithAnim();

		}
		yield return new WaitForSeconds(0.0f);
	}

	/// <summary>
	/// Called through iTween's oncomplete message after the slide.
	/// </summary>
	void MoveInComplete()
	{
		isMoved=true;
		
	}
	
}
