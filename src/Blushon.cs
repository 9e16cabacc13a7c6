/*
 * Paints blush on while the blush-on tool stays over it. Each frame of contact raises the alpha of
 * this sprite and of BehindGO together. When alpha would pass one it is held at one and the patch
 * marks itself done. Once every sibling Blushon under the same parent is done, the tool's tick
 * runs. A rub sound plays on entry.
 */
using UnityEngine;

public class Blushon : MonoBehaviour {

    public GameObject BehindGO;
    private bool isDone = false;

    public float offset = 1f;
    public float intensity = 0.5f;
	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider collider)
    {
        // The ToolInfo comes from the parent of the touching collider, not from the collider's own
        // object.
        ToolInfo toolInfo = collider.gameObject.transform.parent.gameObject.GetComponent<ToolInfo>();
        if (toolInfo != null && toolInfo.SelectedTool.ToString().Equals(Constant.TOOLS.BLUSHON.ToString())
            && !isDone)
        {
            if (GameObject.FindGameObjectWithTag("SoundsManager") != null &&
        GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
            {
                GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Rub();
            }
        }

    }

    void OnTriggerStay(Collider collider)
    {
        ToolInfo toolInfo = collider.gameObject.transform.parent.gameObject.GetComponent<ToolInfo>();
        if (toolInfo != null && toolInfo.SelectedTool.ToString().Equals(Constant.TOOLS.BLUSHON.ToString())
            && !isDone)
        {
            FadeInGO(toolInfo); 
        }
    }

    void FadeInGO(ToolInfo info)
    {
        tk2dSprite tempImage = GetComponent<tk2dSprite>();
        tk2dSprite tempImageBehind = BehindGO.GetComponent<tk2dSprite>();
        if (tempImage != null)
        {//getting the current color 
            Color c = tempImage.color;
            //changing the alpha with the increment.
            c.a += intensity * Time.deltaTime * offset;
            // Done is reached only when the sum exceeds one. At 0.01 per frame from alpha 0 that
            // is about the 101st frame, and an alpha landing exactly on 1.0 waits one more frame.
            if (c.a > 1.0f)
            {
                c.a = 1.0f;
                checkupAllForDone(info);
            }
            if (c.a < 0.0f)
            { c.a = 0.0f; }
            
            tempImage.color = c;
            tempImageBehind.color = c;
        }
    }

    void checkupAllForDone(ToolInfo info)
    {
        isDone = true;
        Blushon[] arrBlushons = transform.parent.GetComponentsInChildren<Blushon>();
        int countDone = 0;
        for (int i = 0; i < arrBlushons.Length; ++i)
        {
            if (arrBlushons[i].isDone)
            {
                countDone++;
            }
        }
        // The tick fires only when every Blushon under the parent is done, so each patch must be
        // painted fully.
        if (countDone == arrBlushons.Length)
        {
            info.UpdateTickWithAnim();
        }
    }
}
