/*
 * When the GRAMOPHONE tool enters the trigger, this sends the tool back, shows the body and its
 * child, and runs a once-only sequence guarded by isMoved. The piece slides down by MoveMargin
 * over 1 s, then starts the gramophone sound and a parallel pulse of the child. After 10 s it
 * stops the sound, ticks the tool and hides both sprites again.
 */
using UnityEngine;
using System.Collections;

public class Gramophone : MonoBehaviour {

	public GameObject GO;
	public GameObject child;
	public int MoveMargin;
	public Color hideColor;
	public Color ShowColor;
	
	bool isMoved;

	void Start () 
	{
		GetComponent<tk2dSprite>().color = hideColor;
		child.GetComponent<tk2dSprite>().color = hideColor;
	}

	void OnTriggerEnter(Collider collider) 
	{
		ToolInfo info = collider.gameObject.GetComponent<ToolInfo>();
		// Unlike other pieces there is no isMoved guard here, so repeat entries each start a
		// coroutine, which does nothing once the sequence has started.
		if(info != null && info.SelectedTool.ToString().Equals(Constant.TOOLS.GRAMOPHONE.ToString()))
		{
			GO.GetComponent<ToolTouchHandler>().backToOrignalPos();
			GetComponent<tk2dSprite>().color = ShowColor;
			child.GetComponent<tk2dSprite>().color = ShowColor;
			StartCoroutine(moveToPosition(info));
		}
	}

	private IEnumerator moveToPosition(ToolInfo info)
	{
		if(!isMoved)
		{
			isMoved = true;
			Vector3 pos1 = new Vector3(transform.localPosition.x, transform.localPosition.y - MoveMargin, transform.localPosition.z);
		
			iTween.MoveTo(gameObject, iTween.Hash("position", pos1,"time", 1F, "islocal", true,
		 									"easetype", iTween.EaseType.linear, "oncomplete", "MoveInComplete"));
			yield return new WaitForSeconds(1f);

			if(GameObject.FindGameObjectWithTag("SoundsManager") != null && GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
			{
				GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Gramophone();
			}

			StartCoroutine(animateChild());

			// animateChild runs 12 cycles of 0.8 s, 9.6 s in all, so the pulsing ends shortly
			// before this wait does.
			yield return new WaitForSeconds(10.0f);

			if(GameObject.FindGameObjectWithTag("SoundsManager") != null && GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
			{
				GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().DisableGramophone();
			}

			info.UpdateTickWithAnim();

			GetComponent<tk2dSprite>().color = hideColor;
			child.GetComponent<tk2dSprite>().color = hideColor;
		}

		yield return new WaitForSeconds(0);
	}

	private IEnumerator animateChild()
	{
		GameObject go = child.gameObject;
		
		int max = 12;

		for (int i =0; i<max; i++)
		{
			// Each cycle stretches the child to a random width of 1.05–1.3 and height of 1.3–1.5
			// over 0.4 s, then returns it to scale 1 over the next 0.4 s.
			iTween.ScaleTo(go, new Vector3( UnityEngine.Random.Range(1.05f, 1.3f),UnityEngine.Random.Range(1.3f, 1.5f), 1.0f ), 0.4f);
			yield return new WaitForSeconds(0.4f);
			iTween.ScaleTo(go, new Vector3(1.0f, 1.0f, 1.0f), 0.4f);
			
			yield return new WaitForSeconds(0.4f);
		}

		yield return new WaitForSeconds(0);
	}
}
