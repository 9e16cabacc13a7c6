/*
 * Level selection screen: it shows an interstitial on start and, on a tap, loads the level whose
 * number is the hit collider's object name.
 */
using System.Collections;
using UnityEngine;


public class LevelSelection : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
	    StartCoroutine(loadAndShowAds());
    }

    public void SelectedLevel()
    {
        RaycastHit hit;
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
        {
            if (GameObject.FindGameObjectWithTag("SoundsManager") != null && GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
            {
                GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Click();
            }
            // The collider's object name must be the level number as text. For example, "5" sets
            // CurrentLevel to 5 and loads Level5; any non-numeric name makes int.Parse throw.
            Constant.CurrentLevel = int.Parse(hit.collider.name);
            Screens.gotoScreen(Constant.scene.prefix + Constant.CurrentLevel);
        }
    }

	private IEnumerator loadAndShowAds()
	{
		AdManager.ShowInterstitial();
		yield return new WaitForSeconds(0f);
	}
}
