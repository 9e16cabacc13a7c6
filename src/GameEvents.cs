/*
 * Sends named design events to the GA analytics API and logs each name to the Unity console. The
 * static helpers build the names from the level number and the tool enum name.
 */
using UnityEngine;

public class GameEvents : MonoBehaviour
{
    public GameEvents()
    {

    }
	// Use this for initialization
	void Start () {       
	
	}
	
	// Update is called once per frame
	void Update () {
       
	}

    private static void GAEvent(string eventName)
    {
        Debug.Log(eventName);
        GA.API.Design.NewEvent(eventName);
    }

    public static void LevelStartEvent(int levelNo)
    {
        GAEvent("Level" + levelNo);
        GAEvent("Level" + levelNo + ":Start");
    }
    public static void LevelCompleteEvent(int levelNo)
    {
        GAEvent("Level" + levelNo + ":Completed");
    }

    public static void ToolStartEvent(int levelNo,Constant.TOOLS toolTyp)
    {
        // For example, level 2 with BANDAGE sends Level2:BANDAGE, then Level2:BANDAGE:Start.
        GAEvent("Level" + levelNo + ":" + toolTyp.ToString());
        GAEvent("Level" + levelNo + ":" + toolTyp.ToString()+":Start");
    }

    public static void ToolCompleteEvent(int levelNo, Constant.TOOLS toolTyp)
    {
        GAEvent("Level" + levelNo + ":" + toolTyp.ToString());
        GAEvent("Level" + levelNo + ":" + toolTyp.ToString() + ":Completed");
    }

}
