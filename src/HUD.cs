/*
 * Runs the in-level HUD: start and complete analytics events, ad requests and displays, scene
 * navigation, Android back handling, and the sparkle and next-button effects. LevelCompleteEffetcs
 * and LevelUpForChangeDresses both reach showAd, which shows an ad and then reports level
 * completion. onSpriteChange only plays sparkles. Scene changes go through Screens.gotoScreen,
 * with a click sound when a tagged SoundsManager holding a SoundManager is found.
 */
using System.Collections;
using UnityEngine;

public class HUD : MonoBehaviour
{
	public GameObject sparkleParent;
	public GameObject nextButton;
	public GameObject shahzadi;

	private bool showAdAfterCompleteLevel = true;

	void Start()
	{
		showAdAfterCompleteLevel = true;
		if (!Constant.mute)
		{
		}
		LevelStart();
		StartCoroutine(LoadAds());
	}

	IEnumerator LoadAds()
	{
		// Waits one second after start before requesting an ad. Levels 3 and 6 preload a video
		// interstitial and other levels a regular one, which matches what showAd later displays.
		yield return new WaitForSeconds(1f);
		if (Constant.CurrentLevel == 3 || Constant.CurrentLevel == 6)
		{
			AdManager.RequestVideoInterstitial();
		}
		else
		{
			AdManager.RequestInterstitial();
		}
	}


	private void LevelStart()
	{
		// No start event is sent while the stored scene name is LevelSelection.
		if (!Constant.Current_Scene.Equals("LevelSelection"))
		{
			GameEvents.LevelStartEvent(Constant.CurrentLevel);
		}
	}

	private void LevelComplete()
	{
		GameEvents.LevelCompleteEvent(Constant.CurrentLevel);
	}

	public void BackToMainMenuScreen()
	{
        if (GameObject.FindGameObjectWithTag("SoundsManager") != null && GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
        {
            GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Click();
        }
		Screens.gotoScreen(Constant.scene.Main_Menu_Scene);
	}

	public void BackToLevelSelectionScreen()
	{
        if (GameObject.FindGameObjectWithTag("SoundsManager") != null && GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
        {
            GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Click();
        }
		Screens.gotoScreen(Constant.scene.LevelSelection);
	}

	public void NextLevel()
	{
		// showAd runs synchronously up to its first yield. Its level checks and its LevelComplete
		// event therefore use the level being left, before the number changes below.
		StartCoroutine(showAd());
        if (GameObject.FindGameObjectWithTag("SoundsManager") != null && GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
        {
            GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Click();
        }
		// Level Increment 

		int nextLevel = Constant.CurrentLevel + 1;
		// Wraps past MaxLevel: with MaxLevel 8, leaving level 8 loads Level1.
		if (nextLevel > Constant.MaxLevel)
			nextLevel = 1;

		// Set public variable for current level
		Constant.CurrentLevel = nextLevel;
		Screens.gotoScreen(Constant.scene.prefix + nextLevel);
	}

	public void PrevLevel()
	{
	    StartCoroutine(showAd());
        if (GameObject.FindGameObjectWithTag("SoundsManager") != null && GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
        {
            GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Click();
        }

		// Level Decrement 

		int prevLevel = Constant.CurrentLevel - 1;
		// Wraps below 1: going back from level 1 loads Level8.
		if (prevLevel < 1)
		{
			prevLevel = Constant.MaxLevel;
		}


		// Set public variable for current level
		Constant.CurrentLevel = prevLevel;
		Screens.gotoScreen(Constant.scene.prefix + prevLevel);
	}

	void Update()
	{
		onBackPressed();
	}

	public void onBackPressed()
	{
		// Polled every frame from Update; only on Android does releasing Escape (the back key)
		// trigger navigation.
		if (Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				backHandling();
			}
		}
	}

    public void backHandling()
    {
        if (Constant.Current_Scene.Equals(Constant.scene.LevelSelection))
        {
            BackToMainMenuScreen();
        }
        else
        {
            BackToLevelSelectionScreen();
        }
    }

	public void ShowSparkleAnimation(bool enable)
	{

		if (enable)
		{
            if (GameObject.FindGameObjectWithTag("SoundsManager") != null && GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
            {
                GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().LevelComplete();
            }
			sparkleParent.SetActive(true);
		}
		else
		{
			sparkleParent.SetActive(false);
		}
	}

	public void ZoomInOutNextButton(bool enable)
	{
		if (enable)
		{
			nextButton.GetComponent<ScaleUpDownAnimation>().enabled = true;
		}
		else
		{
			nextButton.GetComponent<ScaleUpDownAnimation>().enabled = false;
		}
	}

	public void LevelCompleteEffetcs()
	{
		StartCoroutine(checkLevelComplete());
	}

	IEnumerator checkLevelComplete()
	{
		// Timeline: on level 3 the extra object appears at once. After 0.5 s a sound plays, and
		// the sparkles and pulsing next button start. After 1 s more, showAd runs and the sparkles
		// stop while the button keeps pulsing.
		if (Constant.CurrentLevel == 3)
		{
			shahzadi.SetActive(true);

		}
		yield return new WaitForSeconds(0.5f);
        if (GameObject.FindGameObjectWithTag("SoundsManager") != null && GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
        {
            GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().LevelComplete();
        }
		ShowSparkleAnimation(true);
		ZoomInOutNextButton(true);
		yield return new WaitForSeconds(1f);
		StartCoroutine(showAd());
		ShowSparkleAnimation(false);
	}

	IEnumerator showAd()
	{
		// This branch tests the stored scene name, not CurrentLevel. Levels 3 and 6 show the video
		// interstitial, then a regular one 2 s later. LevelComplete is sent after the ad in every
		// branch.
		if (Constant.Current_Scene.Equals(Constant.scene.Level8))
		{
            Debug.Log("PH_GAMELEVELCOMPLETE");
			AdManager.ShowPHContent("game_complete");
		}
		else if (Constant.CurrentLevel == 3 || Constant.CurrentLevel == 6)
		{
			AdManager.ShowVideoInterstitial();
			yield return new WaitForSeconds(2f);
			AdManager.ShowInterstitial();
		}
		else
		{
			AdManager.ShowInterstitial();
		}
		LevelComplete();
		yield return new WaitForSeconds(0f);
	}

	public void LevelUpForChangeDresses()
	{
		// The flag lets through one ad and completion event per HUD instance, however often the
		// dress check reports completion; Start resets it.
		if (showAdAfterCompleteLevel)
		{
			showAdAfterCompleteLevel = false;
			StartCoroutine(showAd());
		}
	}

	public void onSpriteChange()
	{
		StartCoroutine(spriteChangeEffects());
	}
    

	/// <summary>
	/// Sparkles show 0.5 s after a sprite change and hide 2 s later. Each change starts its own
	/// coroutine, so an earlier one can hide sparkles that a later change showed.
	/// </summary>
	IEnumerator spriteChangeEffects()
	{
		yield return new WaitForSeconds(0.5f);
		ShowSparkleAnimation(true);
		yield return new WaitForSeconds(2f);
		ShowSparkleAnimation(false);
	}
}
