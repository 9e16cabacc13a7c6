/*
 * Slides a hint panel in and out with iTween and shows the hint object that matches the selected
 * tool. UpdateSprite turns the tool enum into its name, hides every hint, activates one by index,
 * then moves the panel in; moveHintPanelOUT moves it back. Indices are reused across levels, so
 * what each slot shows depends on the hints array assigned in that scene.
 */
using UnityEngine;

public class HintPanelUIHandler : MonoBehaviour
{
	/// <summary>
	/// Local positions, since both tweens pass islocal: desPos is the shown position and sourcePos
	/// the hidden one.
	/// </summary>
	public Vector3 sourcePos, desPos;

	public GameObject[] hints;
	// Use this for initialization
	void Start ()
	{
		 
	}

	/// <summary>
	/// The hint-in sound plays only when a tagged SoundsManager with a SoundManager exists; the
	/// panel moves either way.
	/// </summary>
	public void moveHintPanelIN()
	{
	    if (GameObject.FindGameObjectWithTag("SoundsManager") != null && GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
	    {
		    GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().hintIN();
	    }
		// Linear 0.3 s tween to desPos in local space. The oncomplete entry names a MoveInComplete
		// message for iTween to send to this object when the tween ends.
		iTween.MoveTo(gameObject,
			iTween.Hash("position", desPos, "time", 0.3F, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "MoveInComplete"));
	}

	public void moveHintPanelOUT()
	{
        if (GameObject.FindGameObjectWithTag("SoundsManager") != null && GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
        {
            GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().hintOut();
        }
        // Returns to sourcePos in 0.2 s, faster than the move in, with the same completion
        // message.
        iTween.MoveTo(gameObject,
            iTween.Hash("position", sourcePos, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "MoveInComplete"));
	}

    public void UpdateHintSprite(ToolInfo info)
    {
        // Cases match the enum member's name as a string, so a renamed member would fall through
        // to default.
        string SelectedToolName = info.SelectedTool.ToString();
        switch (SelectedToolName)
        {
            // Level 1
            case "TOWEL":
                {
                    // Each case hides all hints first, so only the chosen one stays active. Slots
                    // go up to 4, so hints needs at least five entries for the tools handled here.
                    HideAll();
                    hints[0].gameObject.SetActive(true);
                    break;
                }
            case "HAIR_BRUSH":
                {
                    HideAll();
                    hints[1].gameObject.SetActive(true);
                    break;
                }
            case "BLUSHON":
                {
                    HideAll();
                    hints[2].gameObject.SetActive(true);
                    break;
                }
            case "DRESS":
                {
                    HideAll();
                    hints[3].gameObject.SetActive(true);
                    break;
                }
            case "LIPSTICK":
                {
                    HideAll();
                    hints[4].gameObject.SetActive(true);
                    break;
                }

            // Level 4
            case "SHAVING_RAZOR":
                {
                    HideAll();
                    // Level 4 reuses slots 1, 2 and 4, the same slots Level 1 uses for its second,
                    // third and fifth tools.
                    hints[1].gameObject.SetActive(true);
                    break;
                }
            case "HAIR_SPRAY":
                {
                    HideAll();
                    hints[2].gameObject.SetActive(true);
                    break;
                }
            case "GLOVES":
                {
                    HideAll();
                    hints[4].gameObject.SetActive(true);
                    break;
                }

            // Level 5
            case "SPOON":
                {
                    // Level 5 uses slots 0 to 4 in enum order, as Level 1 does.
                    HideAll();
                    hints[0].gameObject.SetActive(true);
                    break;
                }
            case "POTION":
                {
                    HideAll();
                    hints[1].gameObject.SetActive(true);
                    break;
                }
            case "CONTAINER":
                {
                    HideAll();
                    hints[2].gameObject.SetActive(true);
                    break;
                }
            case "TESTTUBE":
                {
                    HideAll();
                    hints[3].gameObject.SetActive(true);
                    break;
                }
            case "POWDER":
                {
                    HideAll();
                    hints[4].gameObject.SetActive(true);
                    break;
                }
            // Level6
            case "ICEBAG":
                {
                    // Level 6 maps four of its tools to slots 0 to 3; GRAMOPHONE goes to default.
                    HideAll();
                    hints[0].gameObject.SetActive(true);
                    break;
                }
            case "CUPCAKE":
                {
                    HideAll();
                    hints[1].gameObject.SetActive(true);
                    break;
                }
            case "BASE":
                {
                    HideAll();
                    hints[2].gameObject.SetActive(true);
                    break;
                }
            case "GLOBE":
                {
                    HideAll();
                    hints[3].gameObject.SetActive(true);
                    break;
                }
            // Level 7
            case "BRUSH":
                {
                    // Level 7 does not follow enum order: BRUSH uses 2, THREAD 1, HAIR_BRUSH_HORSE
                    // 3 and MOUTH_PIECE 4; SADDLE has no case.
                    HideAll();
                    hints[2].gameObject.SetActive(true);
                    break;
                }
            case "THREAD":
                {
                    HideAll();
                    hints[1].gameObject.SetActive(true);
                    break;
                }
            case "HAIR_BRUSH_HORSE":
                {
                    HideAll();
                    hints[3].gameObject.SetActive(true);
                    break;
                }
            case "MOUTH_PIECE":
                {
                    HideAll();
                    hints[4].gameObject.SetActive(true);
                    break;
                }
            // Level 8
            case "BANDAGE":
                {
                    HideAll();
                    // In Level 8, BANDAGE and CROWN share slot 3, so both show the same hint
                    // object.
                    hints[3].gameObject.SetActive(true);
                    break;
                }
            case "CAGE":
                {
                    HideAll();
                    hints[4].gameObject.SetActive(true);
                    break;
                }
            case "SYRUP_SPOON":
                {
                    HideAll();
                    hints[1].gameObject.SetActive(true);
                    break;
                }
            case "UNDERWEAR":
                {
                    HideAll();
                    hints[2].gameObject.SetActive(true);
                    break;
                }
            case "CROWN":
                {
                    HideAll();
                    hints[3].gameObject.SetActive(true);
                    break;
                }
            case "FEEDER":
                {
                    HideAll();
                    hints[4].gameObject.SetActive(true);
                    break;
                }
            // Tools without a case, such as GRAMOPHONE and SADDLE, hide every hint, yet the panel
            // still slides in with nothing shown.
            default:
                {
                    HideAll();
                    break;
                }
        }
        // Runs after every branch, default included, once the hint objects are set.
        moveHintPanelIN();
    }

    void HideAll()
    {
        // Deactivates every slot whatever its level; each entry must be assigned.
        for (int x = 0; x < hints.Length; x++)
        {
            hints[x].SetActive(false);
        }
    }
}
