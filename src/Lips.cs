/*
 * Fades a lip sprite in while a lipstick tool stays in contact, and reports completion once every
 * sibling lip piece is fully shown. OnTriggerEnter plays a rub sound. OnTriggerStay raises alpha
 * each frame through FadeInGO, which also copies the colour to BehindGO. When alpha passes 1 the
 * piece marks itself done, and the tool ticks only once all Lips under the same parent are done.
 */
using UnityEngine;

public class Lips : MonoBehaviour {

	public float offset=1.0f;
	public float intensity=0.5f;
	public GameObject BehindGO;
	bool isDone;

	// Use this for initialization
	void Start () 
	{
	
	}

	void OnTriggerEnter(Collider collider)
	{
		// ToolInfo is read from the collider's parent object, not from the collider's own object.
		ToolInfo info=collider.gameObject.transform.parent.gameObject.GetComponent<ToolInfo>();
		if(info!=null)
		{
			if((info.SelectedTool.ToString()).Equals(Constant.TOOLS.LIPSTICK.ToString())&& !isDone)
			{
				if(GameObject.FindGameObjectWithTag("SoundsManager")!=null)
				{
					if(GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>()!=null)
						GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Rub();
				}
			}
		}
	}
	
	void OnTriggerStay(Collider collider)
	{
		ToolInfo info=collider.gameObject.transform.parent.gameObject.GetComponent<ToolInfo>();
		if(info!=null)
		{
			if((info.SelectedTool.ToString()).Equals(Constant.TOOLS.LIPSTICK.ToString())&& !isDone)
			{
				FadeInGO(info);
			}
		}
	}

	void FadeInGO(ToolInfo info)
	{
		tk2dSprite sprite=GetComponent<tk2dSprite>();
		tk2dSprite sprite1=BehindGO.GetComponent<tk2dSprite>();
		if(sprite!=null)
		{
			Color color = sprite.color;
			// Alpha rises by intensity * offset per second; with the defaults 0.5 and 1.0, a piece
			// starting at alpha 0 needs about two seconds of contact.
			color.a+= intensity * Time.deltaTime * offset;
			if(color.a > 1)
			{
				color.a=1.0f;
				checkupAllForDone(info);
			}
			if(color.a < 0)
			{
				color.a=0.0f;
			}
			sprite.color=color;
			sprite1.color=color;
		}
	}
	void checkupAllForDone(ToolInfo info)
	{
		isDone=true;
		// isDone is already set, so this piece counts itself. For example, with three pieces the
		// third to finish finds a count of 3 and ticks.
		Lips[] arrrays=transform.parent.GetComponentsInChildren<Lips>();
		int count=0;
		for(int i=0;i< arrrays.Length;i++)
		{
			if(arrrays[i].isDone)
			{
				count++;
			}
		}
		if(count== arrrays.Length)
		{
			info.UpdateTickWithAnim();
		}
	}
}
