/*
 * Removes one beard patch while the shaving razor stays over it. Each frame of contact lowers the
 * alpha of this sprite and of BehindGO together. When alpha reaches zero the patch marks itself
 * done and checks its siblings under the same parent. The tool's tick fires only when every patch
 * is done. The razor sound plays on entry only.
 */
using UnityEngine;

public class Beard : MonoBehaviour {

    public GameObject BehindGO;
    private bool isDone = false;

    public float offset = 1f;
    public float intensity = 0.5f;
	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider collider)
    {
        // The ToolInfo is read from the parent of the touching collider, so the razor's collider
        // must sit on a child of the tool.
        ToolInfo toolInfo = collider.gameObject.transform.parent.gameObject.GetComponent<ToolInfo>();
        if (toolInfo != null && toolInfo.SelectedTool.ToString().Equals(Constant.TOOLS.SHAVING_RAZOR.ToString())
            && !isDone)
        {
            if (GameObject.FindGameObjectWithTag("SoundsManager") != null &&
        GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
            {
                GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Raser();
            }
        }

    }

    void OnTriggerStay(Collider collider)
    {
        ToolInfo toolInfo = collider.gameObject.transform.parent.gameObject.GetComponent<ToolInfo>();
        if (toolInfo != null && toolInfo.SelectedTool.ToString().Equals(Constant.TOOLS.SHAVING_RAZOR.ToString())
            && !isDone)
        {
            FadeOutGO(toolInfo);
        }
    }

    void FadeOutGO(ToolInfo info)
    {
        tk2dSprite tempImage = GetComponent<tk2dSprite>();
        tk2dSprite tempImageBehind = BehindGO.GetComponent<tk2dSprite>();
        if (tempImage != null)
        {
            Color c = tempImage.color;
            // With intensity 0.5, offset 1 and 0.02 s frames, alpha falls 0.01 per frame, so a
            // fully opaque patch needs about 100 frames of contact.
            c.a -= intensity * Time.deltaTime * offset;
            if (c.a > 1.0f)
            {
                c.a = 1.0f;
            }
            if (c.a < 0.0f)
            {
                c.a = 0.0f;
                checkupAllForDone(info);
            }
            tempImage.color = c;
            tempImageBehind.color = c;
        }
    }
   
    void checkupAllForDone(ToolInfo info)
    {
        isDone = true;
        Beard[] arrBeards = transform.parent.GetComponentsInChildren<Beard>();
        int countDone = 0;
        for (int i = 0; i < arrBeards.Length; ++i)
        {
            if (arrBeards[i].isDone)
            {
                countDone++;
            }
        }
        // Each patch runs this once, since isDone stops further stays from fading it. Only the
        // last patch to finish sees every count done and ticks.
        if (countDone == arrBeards.Length)
        {
            info.UpdateTickWithAnim();
        }
    }
}
