using UnityEngine;

/// <summary>
/// Holds every tool of the level and decides when all of them are done.
/// </summary>
public class ToolsController : MonoBehaviour {

    public ToolInfo[] toolsCollection;
    public HUD Hud;
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Checks if the level is complete or not 
    /// </summary>
    public bool CheckForlevelComplete()
    {
        if (IsLevelComplete())
        {
            Hud.LevelCompleteEffetcs();
           
            return true;
        }
        return false;
    }

    //checking all tools completed or not 
    private bool IsLevelComplete()
    {
        int count=0;
        for(int i=0;i< toolsCollection.Length;++i)
        {
            if (toolsCollection[i].isDone) { count++; }
        }
        if (count == toolsCollection.Length)
        {
            return true;
        }

        return false;
    }
}
