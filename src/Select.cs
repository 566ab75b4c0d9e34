/*
 * On start, shows the cached main-menu Chartboost interstitial, or else caches one and shows the
 * AdMob fallback. Either way it then loads the scene at LevelNumber.
 */
using UnityEngine;
using ChartboostSDK;

public class Select : MonoBehaviour {
	public int LevelNumber =1;

	void Start()
	{
		if ((Chartboost.hasInterstitial(CBLocation.MainMenu))) {
			Chartboost.showInterstitial(CBLocation.MainMenu);
		} else {
			Debug.Log("Cb Bratalix failover from Main Menu");
			Chartboost.cacheInterstitial(CBLocation.MainMenu);
			GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();

		}
		Application.LoadLevel (LevelNumber);
	}
	void Update () {
	
	}
}
