// Stand-in of the ad services (banners, interstitials, videos), not their code: no ad is shown, each
// request is written to the log. Content placements go to the game's own UpsightAdmanager.
using UnityEngine;

public static class AdManager
{
	public static bool Islaunched;

	public static void InitializeAdsAnalytics()
	{
		Debug.Log("AdManager: initialize ads and analytics");
	}

	public static void RequestBanner(bool show)
	{
		Debug.Log("AdManager: request banner " + show);
	}

	public static void RequestInterstitial()
	{
		Debug.Log("AdManager: request interstitial");
	}

	public static void ShowInterstitial()
	{
		Debug.Log("AdManager: show interstitial");
	}

	public static void RequestVideoInterstitial()
	{
		Debug.Log("AdManager: request video interstitial");
	}

	public static void ShowVideoInterstitial()
	{
		Debug.Log("AdManager: show video interstitial");
	}

	/// <summary>Hands the placement to the running UpsightAdmanager, which shows content placements.</summary>
	public static void ShowPHContent(string placement)
	{
		Debug.Log("AdManager: content " + placement);
		UpsightAdmanager upsight = Object.FindObjectOfType<UpsightAdmanager>();
		if (upsight != null)
			upsight.SendContentRequest(placement);
	}
}
