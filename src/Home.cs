/*
 * Makes a sprite act as a tappable button. When pressed it grows by 0.3 on x and y. When the first
 * touch ends it shrinks back and schedules changeLevel. changeLevel may show an interstitial ad
 * and then always loads scene LevelNumber. The noAd, gamePlay and select flags decide whether an
 * ad is tried and whether this sprite is passed to AppController.
 */
using UnityEngine;
using UnityEngine.UI;
using ChartboostSDK;
public class Home : MonoBehaviour {
	public SpriteRenderer sp;
	public bool gamePlay;
	public bool select;
	public bool noAd;
	bool detected=false;
	public int LevelNumber=1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Utility.isClicked_2D(GetComponent<Collider2D>())){
			detected=true;
			transform.localScale=new Vector3(transform.localScale.x+0.3F,transform.localScale.y+0.3F,transform.localScale.z);
		}
		// detected remembers the press until release, so the 0.3 enlargement is undone exactly
		// once.
		if(detected){
			if(Utility.getTouched_Phase2D(0)==TouchPhase.Ended){
				detected=false;
				transform.localScale=new Vector3(transform.localScale.x-0.3F,transform.localScale.y-0.3F,transform.localScale.z);

					Invoke("changeLevel",0.01F);
				
			}
			
		}
	}
	
	/// <summary>
	/// When noAd is true an ad is always tried; when it is false, an ad is tried only if select is
	/// false. If Chartboost has no cached interstitial, one is requested for next time and the
	/// AdMob interstitial is shown instead.
	/// </summary>
	public void changeLevel(){
		if(noAd){
		if(gamePlay){
			AppController.saveDesignLoad=sp.sprite;
			Debug.Log("cum"+LevelNumber);
		}
		

		if(Chartboost.hasInterstitial(CBLocation.GameLoopEnd)){
			Chartboost.showInterstitial(CBLocation.GameLoopEnd);
		}
		else{
			Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
		
			GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();

			Debug.Log("Cb Pangay failover Game LoopEnd");
		
		}
		}


		else {
			if(!select){
				if(Chartboost.hasInterstitial(CBLocation.GameLoopEnd)){
					Chartboost.showInterstitial(CBLocation.GameLoopEnd);
				}
				else{
					Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
					
					GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
					
					Debug.Log("Cb Pangay failover Game LoopEnd");
					
				}
			}
		}
		
		
		Application.LoadLevel(LevelNumber);
	}
}
