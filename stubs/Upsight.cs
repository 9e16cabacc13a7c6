// Stand-in of the Upsight ad and marketing plug-in, not its code: no service is reached, each call
// is written to the log.
using UnityEngine;

public static class Upsight
{
	public static void init(string appToken, string appSecret, object options)
	{
		Debug.Log("Upsight: init " + appToken + " " + appSecret);
	}

	public static void requestAppOpen()
	{
		Debug.Log("Upsight: app open");
	}

	public static void sendContentRequest(string placement, bool showsOverlayImmediately, bool shouldAnimate, object dimensions)
	{
		Debug.Log("Upsight: content request " + placement);
	}
}
