/*
 * Fades a nose sprite out while a towel tool stays in contact, reading ToolInfo from the
 * collider's own object. When alpha drops below 0 the piece marks itself done, and the tool ticks
 * once every RunningNose under the same parent is done.
 */
using UnityEngine;

public class RunningNose : MonoBehaviour {

	public float offset=1.0f;
	public float intensity=0.5f;
	
	bool isDone;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	void OnTriggerStay(Collider collider)
	{
		ToolInfo info=collider.gameObject.GetComponent<ToolInfo>();
		if(info!=null)
		{
			if((info.SelectedTool.ToString()).Equals(Constant.TOOLS.TOWEL.ToString())&& !isDone)
			{
				FadeOutGO(info);
			}
		}
	}

	void FadeOutGO(ToolInfo info)
	{
		tk2dSprite sprite=GetComponent<tk2dSprite>();
		if(sprite!=null)
		{
			Color color = sprite.color;
			// At the default 0.5 per second, a fully opaque piece clears in about two seconds of
			// contact.
			color.a-= intensity * Time.deltaTime * offset;
			if(color.a > 1)
			{
				color.a=1.0f;
			}
			if(color.a < 0)
			{
				color.a=0.0f;
				checkupAllForDone(info);
			}
			sprite.color=color;
		}
	}
	void checkupAllForDone(ToolInfo info)
	{
		isDone=true;
		RunningNose[] arrrays=transform.parent.GetComponentsInChildren<RunningNose>();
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
