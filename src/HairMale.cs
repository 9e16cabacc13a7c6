/*
 * Hair pieces fade while the HAIR_SPRAY tool is held over them. Entering plays a spray sound until
 * the piece is done, and each physics step of contact lowers this sprite's alpha. A piece that
 * reaches zero is marked done, and the last HairMale under the same parent to finish ticks the
 * tool.
 */
using UnityEngine;

public class HairMale : MonoBehaviour {
	public GameObject BehindGO;
	public float offset = 1f;
	public float intensity = 0.5f;
	bool isDone;

	void Start () 
	{
	
	}
	
	void OnTriggerEnter(Collider collider) 
	{
		// ToolInfo is read from the entering collider's parent, so that collider must sit on a
		// child object. A collider without a parent transform throws here.
		ToolInfo info = collider.gameObject.transform.parent.gameObject.GetComponent<ToolInfo>();
		if(info != null && info.SelectedTool.ToString().Equals(Constant.TOOLS.HAIR_SPRAY.ToString()) && !isDone)
		{
			if(GameObject.FindGameObjectWithTag("SoundsManager") != null && GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
			{
				GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Spray();
			}
		}
	}

		
	void OnTriggerStay(Collider collider) 
	{
		ToolInfo info = collider.gameObject.transform.parent.gameObject.GetComponent<ToolInfo>();
		if(info != null && info.SelectedTool.ToString().Equals(Constant.TOOLS.HAIR_SPRAY.ToString()))
		{
			if(!isDone)
			{
				FadeInGO(info);
			}
		}
	}

	private void FadeInGO(ToolInfo info)
	{
		tk2dSprite sprite = GetComponent<tk2dSprite>();
		if(sprite != null)
		{
			Color currentColor = sprite.color;
			// With intensity 0.5 and offset 1, an opaque piece clears after 2 s of contact.
			currentColor.a = currentColor.a - (intensity * Time.deltaTime) * offset;
			if(currentColor.a > 1)
			{
				currentColor.a = 1;
			}
			if(currentColor.a < 0)
			{
				currentColor.a = 0;
				checkupAllForDone(info);
			}
			sprite.color = currentColor;
		}
	}

	private void checkupAllForDone(ToolInfo info)
	{
		isDone = true;
		HairMale[] hairs = transform.parent.GetComponentsInChildren<HairMale>();
		int count = 0;
		for(int i = 0; i<hairs.Length; i++)
		{
			if(hairs[i].isDone)
			{
				count++;
			}
		}

		if(count == hairs.Length)
		{
			info.UpdateTickWithAnim();
		}
	}
}
