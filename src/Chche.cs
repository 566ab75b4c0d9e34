/*
 * Caches Chartboost interstitials for three locations on awake, so later checks at those locations
 * can find one ready.
 */
using UnityEngine;
using ChartboostSDK;

public class Chche : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		Chartboost.cacheInterstitial(CBLocation.Static);
		Chartboost.cacheInterstitial(CBLocation.MainMenu);
		Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
	}
	
	void Start () {
	}

	void Update () {
	
	}
}
