/*
 * Starts the Upsight SDK with the Android credentials on startup and reports an app open then and
 * on every resume. Other scripts call SendContentRequest to request content for a named placement.
 * The object persists across scenes.
 */
using UnityEngine;
public class UpsightAdmanager : MonoBehaviour {

    public string androidAppToken;
    public string androidAppSecret;
    public string iosAppToken;
    public string iosAppSecret;
    

    void Start ()
    {
        DontDestroyOnLoad (gameObject);
        Upsight.init(androidAppToken, androidAppSecret, null);        
        Upsight.requestAppOpen();        
    }
    
    public void SendContentRequest(string placement)
    {
        Upsight.sendContentRequest(placement, true, true, null);
        Debug.Log("+++++++++++++++++++++++++++++++++++++ showing UpSight Placement : " + placement);
    }


    void OnApplicationPause (bool pauseStatus)
    {
        // False means the app is returning to the foreground.
        if (!pauseStatus)
        {
            Upsight.requestAppOpen();
        }
    }
	// Update is called once per frame
	void Update () {
	
	}
   
}
