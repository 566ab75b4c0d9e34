/*
 * Acts as a back button: when its collider is clicked, it optionally saves a screenshot through
 * TestColor, shows a Chartboost interstitial or falls back to the AdMob one, then loads scene 3.
 */
using UnityEngine;
using ChartboostSDK;

public class LoadBack : MonoBehaviour {

	public bool saveImage;
	public  bool magicSave;
	public GameObject image;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Utility.isClicked_2D(GetComponent<Collider2D> ())){
			if(saveImage)
			{
				if(!magicSave){
					image.GetComponent<TestColor>().TakeScreenshot();
				}else{
					image.GetComponent<TestColor>().TakeScreenshot1();
				}
			}

			// If no interstitial is cached, it requests one for next time and shows the AdMob
			// interstitial instead.
			if(Chartboost.hasInterstitial(CBLocation.GameLoopEnd)){
				Chartboost.showInterstitial(CBLocation.GameLoopEnd);
			}else{
				Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
				GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
				Debug.Log("Cb Pangay failover Game LoopEnd");
			}

			Application.LoadLevel(3);
		}
	
	}
}
