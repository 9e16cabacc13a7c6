/*
 * Dirt patches fade while the TOWEL, BASE or BRUSH tool rubs over them. Entering plays a rub
 * sound, and each physics step of contact lowers the alpha of this sprite and of BehindGO. A patch
 * that reaches zero alpha is marked done, and the last patch under the same parent to finish calls
 * UpdateTickWithAnim.
 */
using UnityEngine;

public class Durt : MonoBehaviour {

	public GameObject BehindGO;
	public float offset = 1f;
	public float intensity = 0.5f;
	bool isDone;
	
	void Start () 
	{
	
	}

	
	void OnTriggerEnter(Collider collider) 
	{
		ToolInfo info = collider.gameObject.GetComponent<ToolInfo>();
		if(info != null)
		{
			if(info.SelectedTool.ToString().Equals(Constant.TOOLS.TOWEL.ToString()) || 
			info.SelectedTool.ToString().Equals(Constant.TOOLS.BASE.ToString()) ||
			info.SelectedTool.ToString().Equals(Constant.TOOLS.BRUSH.ToString()))
			{
				if(!isDone && GameObject.FindGameObjectWithTag("SoundsManager") != null && GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
				{
					GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Rub();
				}
			}
		}
	}

	void OnTriggerStay(Collider collider) 
	{
		ToolInfo info = collider.gameObject.GetComponent<ToolInfo>();
		if(info != null)
		{
			if(info.SelectedTool.ToString().Equals(Constant.TOOLS.TOWEL.ToString()) || 
			info.SelectedTool.ToString().Equals(Constant.TOOLS.BASE.ToString()) ||
			info.SelectedTool.ToString().Equals(Constant.TOOLS.BRUSH.ToString()))
			{
				if(!isDone)
				{
					FadeOutGO(info);
				}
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
			// Alpha drops by intensity × offset per second of contact. With 0.5 and 1, a fully
			// opaque patch clears after 2 s of rubbing. The clamp to 1 only matters for a negative
			// rate.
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
				// BehindGO takes the whole color of this sprite, not just its alpha.
				behindSprite.color = currentColor;
			}
		}
	}

	private void checkupAllForDone(ToolInfo info)
	{
		isDone = true;
		// The search includes the parent and its active descendants. With three patches, only the
		// third to finish sees 3 of 3 and ticks.
		Durt[] durt = transform.parent.GetComponentsInChildren<Durt>();
		int count = 0;
		for(int i = 0; i<durt.Length; i++)
		{
			if(durt[i].isDone)
			{
				count++;
			}
		}

		if(count == durt.Length)
		{
			info.UpdateTickWithAnim();
		}
	}
}
