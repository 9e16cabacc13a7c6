/*
 * When the GLOBE tool first enters the trigger, this piece locks input by disabling the tool's
 * collider and every collider in OtherTools, shows its sprite and slides right by MoveMargin over
 * 0.6 s. It then plays the globe sound, shows withBabyGO and sets startFadeIN, which makes Update
 * lower this sprite's alpha each frame. Four seconds later the tool is sent back, all colliders
 * are re-enabled and the tool ticks.
 */
using UnityEngine;
using System.Collections;

public class Globe : MonoBehaviour {

	public GameObject GO;

	void Update () 
	{

		if (startFadeIN) 
		{
			tk2dSprite sprite = GetComponent<tk2dSprite>();
			if(sprite != null)
			{
				Color currentColor = sprite.color;
				// Alpha falls by intensity × offset per second. With 0.5 and 1, an opaque sprite
				// reaches zero after 2 s, well inside the 4 s wait, and the cleared flag then
				// stops the fade.
				currentColor.a = currentColor.a - (intensity * Time.deltaTime) * offset;
				if(currentColor.a > 1)
				{
					currentColor.a = 1;
				}
				if(currentColor.a < 0)
				{
					currentColor.a = 0;
					startFadeIN = false;
					
				}
				sprite.color = currentColor;
			}
		}
	}

	public GameObject[] OtherTools;
	public GameObject withBabyGO;
	public int MoveMargin;
	public Color hideColor;
	public Color ShowColor;
	
	public float offset = 1f;
	public float intensity = 0.5f;
	bool startFadeIN = false;

	bool isMoved;
	ToolInfo localInfo;
	void Start () 
	{
		GetComponent<tk2dSprite>().color = hideColor;
		withBabyGO.GetComponent<tk2dSprite>().color = hideColor;
	}

	void OnTriggerEnter(Collider collider) 
	{
		ToolInfo info = collider.gameObject.GetComponent<ToolInfo>();
		if(info != null && info.SelectedTool.ToString().Equals(Constant.TOOLS.GLOBE.ToString()) && !isMoved)
		{
			GO.collider.enabled = false;
			disableAllOtherTools(false);

			GO.GetComponent<ToolTouchHandler>().backToOrignalPosWithoutMagnifier();
			GetComponent<tk2dSprite>().color = ShowColor;
			StartCoroutine(moveToPosition(info));
			isMoved = true;
		}
	}

	private void disableAllOtherTools(bool enable)
	{
		// Every OtherTools entry must be assigned and have a collider, or this loop throws.
		for(int i=0; i<OtherTools.Length; i++)
		{
			OtherTools[i].collider.enabled = enable;
		}
	}

	private IEnumerator moveToPosition(ToolInfo info)
	{
		Vector3 pos1 = new Vector3(transform.localPosition.x + MoveMargin, transform.localPosition.y, transform.localPosition.z);
		
	
		iTween.MoveTo(gameObject, iTween.Hash("position", pos1,"time", 0.6F, "islocal", true,
		 									"easetype", iTween.EaseType.linear, "oncomplete", "MoveInComplete"));

		yield return new WaitForSeconds(0.6f);

		if(GameObject.FindGameObjectWithTag("SoundsManager") != null && GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
		{
			GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Globe();
		}

		startFadeIN = true;

		withBabyGO.GetComponent<tk2dSprite>().color = ShowColor;

		yield return new WaitForSeconds(4.0f);
	
		GO.GetComponent<ToolTouchHandler>().backToOrignalPos();
		GO.collider.enabled = true;
		disableAllOtherTools(true);
		info.UpdateTickWithAnim();

		yield return new WaitForSeconds(0);
	}
}
