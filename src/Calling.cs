/*
 * Loads scene 1, then shows one interstitial ad, trying Chartboost, then AppLovin, then the AdMob
 * object in the scene. Chartboost and AppLovin are each asked to cache an ad for next time when
 * they had none ready.
 */
using UnityEngine;
using ChartboostSDK;

public class Calling : MonoBehaviour {

	// Use this for initialization
	void Start () {

		Application.LoadLevel (1);
		if (Chartboost.hasInterstitial (CBLocation.MainMenu)) {
			Debug.Log("Cb Bratalix show Main Menu");
			Chartboost.showInterstitial(CBLocation.MainMenu);
		}else{			
			Debug.Log ("Cb Bratalix failover from Main Menu");
			Chartboost.cacheInterstitial (CBLocation.MainMenu);
			
			if (AppLovin.HasPreloadedInterstitial ()) {
				Debug.Log ("Cb Bratalix failover from Main Menu AppLovin");
				AppLovin.ShowInterstitial ();
			}else{
				AppLovin.PreloadInterstitial ();	
				GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
			}		
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
