/*
 * Each time the object is enabled and ads are not removed, shows the cached Chartboost
 * game-loop-end interstitial if there is one.
 */
using UnityEngine;
using ChartboostSDK;

public class GameLoopEndChartBoost : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	void OnEnable()
	{
		ShowInterstitial ();
	}
	void ShowInterstitial()
	{
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
			if ((Chartboost.hasInterstitial(CBLocation.GameLoopEnd))) {
				Chartboost.showInterstitial(CBLocation.GameLoopEnd);

			} else {
				// Otherwise it shows the interstitial of the component on the object named AdMob
				// and asks Chartboost to cache one for next time.
				GameObject.Find ("AdMob").GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();	
				Debug.Log("CB Bratalix admob int GLE");
				Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
