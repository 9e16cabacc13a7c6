/*
 * Tracks the currently selected tool and drives the hint and magnifier panels as a tool is picked
 * up or put down. initToolSelectState reports a tool-start event, stores the tool, highlights it
 * and updates both panels. EndToolSelectState stores the tool, removes the highlight and slides
 * the panels out.
 */
using UnityEngine;

public class GameplayController : MonoBehaviour
{
	private ToolInfo CurrentToolInfo;

	public ToolsController toolsController;
	public HintPanelUIHandler HintUIHandler;
	public MagnifierUIHandler MagnifierUIHandler;
	public bool isLevelComplete;
	public HUD Hud;

	// Use this for initialization
	void Start ()
	{

	}


	public void setCurrentToolInfo(ToolInfo Info)
	{
		CurrentToolInfo = Info;
	}

	public ToolInfo getCurrentToolInfo()
	{
		return CurrentToolInfo;
	}

    public void initToolSelectState(ToolInfo info)
    {
        GameEvents.ToolStartEvent(Constant.CurrentLevel, info.SelectedTool);
        setCurrentToolInfo(info);
        info.updateSpriteOnTap(true);
        // Update Hint Sprites based on tool name
        HintUIHandler.UpdateHintSprite(info);
		// The magnifier panel is optional in a scene, but the hint panel reference must be set or
		// the call above throws.
		if (MagnifierUIHandler != null)
		{
			MagnifierUIHandler.UpdateSprites(info);
		}

    }

    public void EndToolSelectState(ToolInfo info)
    {
        setCurrentToolInfo(info);
        info.updateSpriteOnTap(false);
        HintUIHandler.moveHintPanelOUT();
	    if (MagnifierUIHandler != null)
	    {
		    MagnifierUIHandler.movePanelOUT();
	    }
    }
}
