// Stands in for the AdMob demo script that the scenes carry on the object named AdMob: it logs
// the interstitial it would show. No network, no ads.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public void ShowInterstitial() { Debug.Log("AdMob interstitial shown"); }
}
