/*
 * Clears a bruise while the ice bag tool stays over it. Each frame of contact lowers this sprite's
 * alpha, and BehindGO's too if one is set. At zero alpha the bruise marks itself done. Once all
 * sibling Bruise components under the same parent are done, it ticks the tool. A rub sound plays
 * when the ice bag first enters.
 */
using UnityEngine;

public class Bruise : MonoBehaviour {
    public GameObject BehindGO;
    private bool isDone = false;

    public float offset = 1f;
    public float intensity = 0.5f;
	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider collider)
    {
        // The ToolInfo must sit on the touching collider's own object, so a collider on a child of
        // the tool does not count.
        ToolInfo toolInfo = collider.gameObject.GetComponent<ToolInfo>();
        if (toolInfo != null && toolInfo.SelectedTool.ToString().Equals(Constant.TOOLS.ICEBAG.ToString())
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
        ToolInfo toolInfo = collider.gameObject.GetComponent<ToolInfo>();
        if (toolInfo != null && toolInfo.SelectedTool.ToString().Equals(Constant.TOOLS.ICEBAG.ToString())
            && !isDone)
        {
            FadeOutGO(toolInfo);
        }
    }

    void FadeOutGO(ToolInfo info)
    {
        tk2dSprite tempImage = GetComponent<tk2dSprite>();
        tk2dSprite tempImageBehind = null;
        // BehindGO is optional here; with none set, only this sprite fades.
        if (BehindGO != null)
        {
             tempImageBehind = BehindGO.GetComponent<tk2dSprite>();
        }
        if (tempImage != null)
        {
            Color c = tempImage.color;
            // For example, intensity 0.5, offset 2 and 0.02 s frames remove 0.02 alpha per frame,
            // so an opaque bruise clears in about 50 frames.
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
            if (tempImageBehind != null)
            {
                tempImageBehind.color = c;
            }
        }
    }

    void checkupAllForDone(ToolInfo info)
    {
        isDone = true;
        Bruise[] arrBruises = transform.parent.GetComponentsInChildren<Bruise>();
        int countDone = 0;
        for (int i = 0; i < arrBruises.Length; ++i)
        {
            if (arrBruises[i].isDone)
            {
                countDone++;
            }
        }
        if (countDone == arrBruises.Length)
        {
            info.UpdateTickWithAnim();
        }
    }

}
