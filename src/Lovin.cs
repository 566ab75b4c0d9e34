/*
 * Starts the AppLovin SDK and sends its Unity events to an object named AppLovin. When ads are not
 * removed, it sets the key and preloads an interstitial.
 */
using UnityEngine;
using System;
public class Lovin : MonoBehaviour {
	
	void Awake()
	{
		AppLovin.InitializeSdk();
		AppLovin.SetUnityAdListener("AppLovin");	
	}
	void Start ()
	{
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
			AppLovin.SetSdkKey ("YOUR_APPLOVIN_SDK_KEY");
			AppLovin.InitializeSdk ();
			AppLovin.PreloadInterstitial ();
		}
	}
	void OnGUI()
	{
	}
	
	void Update()
	{
	}
	
	void onAppLovinEventReceived(String ev) {

		Debug.Log( "AppLovin Event Recieved : " + ev);

		// Handle either if the user opens or closes the interstitial
		if ( ev.Contains( "DISPLAYEDINTER" ) )
		{

		}
		else if ( ev.Contains( "HIDDENINTER" ) )
		{
			// Loads the next interstitial as soon as one closes, so one is ready for the next
			// show.
			AppLovin.PreloadInterstitial(); 
			
      } else if (ev.Contains ("LOADEDINTER")) {
			Debug.Log ("AppLovin is loaded");

		} else if (string.Equals (ev, "LOADINTERFAILED")) {

		}
	}

}
