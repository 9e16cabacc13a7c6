/*
 * Main menu screen. On start it loads or shows ads, clears the pause flag, restores the mute
 * setting from PlayerPrefs, and then either starts the background music or greys the mute button.
 * Its buttons open level selection, toggle mute or erase saved preferences, and the Android back
 * key quits.
 */
using System.Collections;
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	public tk2dSprite muteBtn;
	private bool exitGame;

	public GameObject audioSource;
	// Use this for initialization
	void Start()
	{
		StartCoroutine(loadAndShowAds());
		Constant.isPausedVar = false;
		exitGame = false;

		// Finds the music object by name, replacing any inspector value. It is null when no such
		// object exists, and every use below checks for that.
		audioSource = GameObject.Find("BgMusic");
		// The PlayerPrefs key mute holds 1 when muted; when the key is absent it reads as 0,
		// meaning not muted.
		if (PlayerPrefs.GetInt("mute", 0) == 1)
			Constant.mute = true;
		else
			Constant.mute = false;

		if (!Constant.mute)
		{
			if (audioSource != null)
			{
				if (!audioSource.GetComponent<AudioSource>().isPlaying)
				{
					audioSource.GetComponent<AudioSource>().Play();
				}
			}
		}
		else
		{
			// A grey tint of 158/255 on each channel marks the mute button as muted.
			muteBtn.color = new Color(158 / 255f, 158 / 255f, 158 / 255f);
		}
	}

	public void OnPlayPressed()
	{
        if (GameObject.FindGameObjectWithTag("SoundsManager") != null && GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
        {
            GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Click();
        }
		Screens.gotoScreen(Constant.scene.LevelSelection);
	}

	public void Reset()
	{

		// Erases every stored preference, including the mute setting.
		PlayerPrefs.DeleteAll();

	}

	public void onMutePressed()
	{
		if (!Constant.mute)
		{
			if (audioSource != null)
			{
				audioSource.GetComponent<AudioSource>().Stop();
			}
			muteBtn.color = new Color(158 / 255f, 158 / 255f, 158 / 255f);
			PlayerPrefs.SetInt("mute", 1);
			Constant.mute = true;

		}
		else
		{
			if (audioSource != null)
			{
				audioSource.GetComponent<AudioSource>().Play();
			}
			muteBtn.color = new Color(255f, 255f, 255f);
			PlayerPrefs.SetInt("mute", 0);
			Constant.mute = false;
		}
	}


	// Update is called once per frame
	void Update()
	{
		onBackPressed();

	}

	public void onBackPressed()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				// exitGame keeps Application.Quit from being called again on later key releases.
				if (!exitGame)
				{
					exitGame = true;
					Application.Quit();
				}
			}
		}
	}

	private IEnumerator showAdsAndQuit()
	{
		Debug.Log("showAdsAndQuit = " + true);
		AdManager.ShowInterstitial();
		yield return new WaitForSeconds(0.5f);
		Application.Quit();
	}
	private IEnumerator loadAndShowAds()
	{
		// While AdManager.Islaunched is false, the menu requests an interstitial, marks the launch
		// and shows launch content. On later visits it shows the loaded interstitial and requests
		// a new one 2 s afterward.
		AdManager.RequestBanner(true);

		if (!AdManager.Islaunched)
		{
			AdManager.RequestInterstitial();
			AdManager.Islaunched = true;
            AdManager.ShowPHContent("game_launch");
		}
		else
		{
			AdManager.ShowInterstitial();
			yield return new WaitForSeconds(2f);
			AdManager.RequestInterstitial();
		}
		yield return new WaitForSeconds(0f);
	}

	#region GAME_SERVICES_LEADERBOARD_ACHIEVEMENTS
	private void DisplayLeaderboard()
	{
	}

	private void DisplayAchievements()
	{
	}

	#endregion
}
