/*
 * Hair pieces are brushed away by either HAIR_BRUSH or HAIR_BRUSH_HORSE, and both are handled the
 * same way. Entering plays a brush sound while the piece is not done, and each physics step of
 * contact lowers the alpha of this sprite and of BehindGO. A piece that reaches zero alpha is
 * marked done, and the last Hairs under the same parent to finish calls UpdateTickWithAnim.
 */
using UnityEngine;

public class Hairs : MonoBehaviour {
	public GameObject BehindGO;
	public float offset = 1f;
	public float intensity = 0.5f;
	bool isDone;

	void Start () 
	{
	
	}
	
	void OnTriggerEnter(Collider collider) 
	{
		// ToolInfo comes from the collider's parent object, so the entering collider must have a
		// parent transform.
		ToolInfo info = collider.gameObject.transform.parent.gameObject.GetComponent<ToolInfo>();
		
		if(info != null && info.SelectedTool.ToString().Equals(Constant.TOOLS.HAIR_BRUSH.ToString()))
		{
			if(!isDone && GameObject.FindGameObjectWithTag("SoundsManager") != null && GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
			{
				GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Brush();
			}
		}
		else if(info != null && info.SelectedTool.ToString().Equals(Constant.TOOLS.HAIR_BRUSH_HORSE.ToString()) && !isDone)
		{
			if(GameObject.FindGameObjectWithTag("SoundsManager") != null && GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
			{
				GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Brush();
			}
		}
	}

		
	void OnTriggerStay(Collider collider) 
	{
		ToolInfo info = collider.gameObject.transform.parent.gameObject.GetComponent<ToolInfo>();
		if(info != null && info.SelectedTool.ToString().Equals(Constant.TOOLS.HAIR_BRUSH.ToString()))
		{
			if(!isDone)
			{
				FadeOutGO(info);
			}
		}
		else if(info != null && info.SelectedTool.ToString().Equals(Constant.TOOLS.HAIR_BRUSH_HORSE.ToString()))
		{
			if(!isDone)
			{
				FadeOutGO(info);
			}
		}

	}

	private void FadeOutGO(ToolInfo info)
	{
		tk2dSprite sprite = GetComponent<tk2dSprite>();
		tk2dSprite behindSprite = null;
		if(BehindGO != null)
		{
			behindSprite = BehindGO.GetComponent<tk2dSprite>();
		}
		if(sprite != null)
		{
			Color currentColor = sprite.color;
			// With intensity 0.5 and offset 1, an opaque piece clears after 2 s of contact. The
			// clamp to 1 only applies to a negative rate.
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
			if(behindSprite != null)
			{
				behindSprite.color = currentColor;
			}
		}
	}

	private void checkupAllForDone(ToolInfo info)
	{
		isDone = true;
		// With four pieces, the first three see fewer than four done, so only the fourth ticks.
		Hairs[] hairs = transform.parent.GetComponentsInChildren<Hairs>();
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
