/*
 * Shows a magnified view for some tools. UpdateSprites hides every view, activates the one picked
 * by the tool's enum name and slides the panel in with iTween. DRESS and any tool without a case
 * only hide the views and do not move the panel, so it stays wherever it was.
 */
using UnityEngine;

public class MagnifierUIHandler : MonoBehaviour
{
	public GameObject[] MagnifyView;
	public Vector3 sourcePos, desPos;
	private bool isComplete;

	// Use this for initialization
	void Start ()
	{
	
	}

	public void movePanelIN()
	{
		// Linear 0.4 s tween to the local desPos; movePanelOUT returns to sourcePos in 0.3 s.
		iTween.MoveTo(gameObject,
			iTween.Hash("position", desPos, "time", 0.4F, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "MoveInComplete"));
	}

	public void movePanelOUT()
	{
		iTween.MoveTo(gameObject,
			iTween.Hash("position", sourcePos, "time", 0.3F, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "MoveInComplete"));
	}

	public void UpdateSprites(ToolInfo info)
	{
		string SelectedToolName = info.SelectedTool.ToString();
		switch (SelectedToolName)
		{
		// Level 1
			case "TOWEL":
				{
					HideAll();
					// Slots are not in tool order: TOWEL uses 1 and HAIR_BRUSH 0, so the array
					// order set in the scene decides what each tool shows.
					MagnifyView[1].SetActive(true);
					movePanelIN();
					break;
				}
		case "HAIR_BRUSH":
				{
					HideAll();
					MagnifyView[0].SetActive(true);
					movePanelIN();
					break;
				}
		case "BLUSHON":
				{
					HideAll();
					MagnifyView[2].SetActive(true);
					movePanelIN();
					break;
				}
		case "DRESS":
				{
					HideAll();
					break;
				}
		case "LIPSTICK":
				{
					HideAll();
					MagnifyView[3].SetActive(true);
					movePanelIN();
					break;
				}
		
		// Level 4
		case "SHAVING_RAZOR":
				{
					HideAll();
					MagnifyView[0].SetActive(true);
					movePanelIN();
					break;
				}

		// Level 6
		case "ICEBAG":
				{
					HideAll();
					MagnifyView[1].SetActive(true);
					movePanelIN();
					break;
				}
		case "BASE":
				{
					HideAll();
					MagnifyView[0].SetActive(true);
					movePanelIN();
					break;
				}
		case "GLOBE":
				{
					HideAll();
					MagnifyView[2].SetActive(true);
					movePanelIN();
					break;
				}
		
		// Level 7
		case "THREAD":
				{
					HideAll();
					MagnifyView[0].SetActive(true);
					movePanelIN();
					break;
				}
		default:
				{
					HideAll();
					break;
				}
		}
	}

	/// <summary>
	/// Clears every view so that at most one is active after UpdateSprites; each slot must be
	/// assigned.
	/// </summary>
	void HideAll()
	{
		for (int x = 0; x < MagnifyView.Length; x++)
		{
			MagnifyView[x].SetActive(false);
		}
	}
}
