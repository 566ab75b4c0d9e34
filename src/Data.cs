/*
 * Static helpers that record purchases in PlayerPrefs and save them at once.
 */
using UnityEngine;

public class Data : MonoBehaviour {

	public static void CoinsAddition(int a)
	{
		PlayerPrefs.SetInt ("Purchased",1);
		PlayerPrefs.SetInt ("PurchasedAmount",a);
		// A missing Coins key reads as 0, so a first purchase of 50 stores 50.
		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + a);
		PlayerPrefs.Save ();
	}
	public static void LevelUnlockedInAPP(int purchased)
	{
		for (int i = 0; i < 5; i++) 
		{
			
			PlayerPrefs.SetInt ("inApp",purchased);
			
			PlayerPrefs.Save ();
		}
	}

}
