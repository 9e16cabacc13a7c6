using UnityEngine;

/// <summary>
/// Kept across scene loads, and it sets up ads and analytics once on first Start.
/// </summary>
public class GameState : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () {
	
		// Survives LoadLevel, so every scene that also holds a GameState adds another copy.
		DontDestroyOnLoad(gameObject);
		AdManager.InitializeAdsAnalytics();
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void onBackPressed()
	{
	}
}
