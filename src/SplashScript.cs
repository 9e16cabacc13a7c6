using UnityEngine;

public class SplashScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Invoke finds the method by name, so renaming loadScene stops the transition.
        Invoke("loadScene", 1f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void loadScene()
    {
        Screens.gotoScreen("MainMenu");
    }
}
