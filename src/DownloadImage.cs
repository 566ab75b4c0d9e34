/*
 * Saves a screenshot as a numbered PNG in a DCIM folder and then refreshes the Android gallery for
 * it. The UI is hidden while the capture happens and shown again afterwards. Files are numbered by
 * a counter stored under the PlayerPrefs key "ScreenShot", so the numbering carries over between
 * sessions. Start must run before any capture, because it gets the activity and gallery Java
 * objects that the refresh uses.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.UI;

public class DownloadImage : MonoBehaviour {

	public Image[] sp; 
	
	
	public GameObject[] HideShow;
	

	
	public GameObject saveCall; 
	Vector3 touchPosition3;
	Vector2 touchPosition2;
	bool detected = false;
	
	SpriteRenderer selfRenderer;
	int screenShotNumber = 0;
	string screenShotName = "Coloring Book - Fidget Spinner"; 
	string ssName;
	AndroidJavaObject playerActivityContext;
	AndroidJavaObject gallery;
	/// <summary>
	/// Start seeds the saved counter on first run or reloads it on later runs. It also makes sure
	/// the DCIM folder exists before anything is written there.
	/// </summary>
	void Start () {
		selfRenderer = GetComponent<SpriteRenderer> ();
		
		AndroidJavaClass UnityPlayer 		= new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		 playerActivityContext 		=	UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		 gallery = new AndroidJavaObject("com.garvavex.galleryupdate.GalleryUpdate");
		if (!PlayerPrefs.HasKey ("ScreenShot")) {
			PlayerPrefs.SetInt ("ScreenShot", screenShotNumber);
			PlayerPrefs.Save();
		} else {
			screenShotNumber = PlayerPrefs.GetInt ("ScreenShot");
		}
		CreateFolder ();
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void downloadImage(){
		detected = true;
		Buttons (false);
		// With a counter of 3, the name is the base name followed by "3.png". The counter is then
		// raised to 4 and saved straight away.
		ssName = screenShotName + screenShotNumber + ".png";
		Debug.Log ("Camera Clicked " + ssName);
		Application.CaptureScreenshot ("/../../../../DCIM/Coloring Book - Fidget Spinner/" + ssName);
		GalleryUpdate ();
		screenShotNumber++;
		PlayerPrefs.SetInt ("ScreenShot", screenShotNumber);
		PlayerPrefs.Save();
	}
	
	void GalleryUpdate(){
		StartCoroutine (GalleryUpdateRoutine ());
	}

	IEnumerator GalleryUpdateRoutine(){
		// The two-second wait gives the screenshot time to reach disk before the gallery is told
		// about the file and the UI comes back.
		yield return new WaitForSeconds (2f);
		detected = false;
		gallery.CallStatic ("GalleryRefresh", playerActivityContext, Application.persistentDataPath + "/../../../../DCIM/Coloring Book - Fidget Spinner/" + ssName);
		Debug.Log ("Scene End");
		Buttons (true);
	}
	
	void CreateFolder(){
		
		
		if (!Directory.Exists (Application.persistentDataPath + "/../../../../DCIM/Coloring Book - Fidget Spinner")) {
			Directory.CreateDirectory (Application.persistentDataPath + "/../../../../DCIM/Coloring Book - Fidget Spinner");
		}
		
	}
	/// <summary>
	/// Turns the listed GameObjects and Image components on or off together, which keeps them out
	/// of the captured frame.
	/// </summary>
	void Buttons(bool show){
		for (int i = 0; i < HideShow.Length; i++) {
			HideShow [i].SetActive (show);
		}

		for (int i = 0; i < sp.Length; i++) {
			sp [i].enabled = show;
		}

	}

	/// <summary>
	/// Runs exactly the same steps as downloadImage.
	/// </summary>
	public void ScreenCaptureCal(){
		detected = true;
		Buttons (false);
		ssName = screenShotName + screenShotNumber + ".png";
		Debug.Log ("Camera Clicked " + ssName);
		Application.CaptureScreenshot ("/../../../../DCIM/Coloring Book - Fidget Spinner/" + ssName);
		GalleryUpdate ();
		screenShotNumber++;
		PlayerPrefs.SetInt ("ScreenShot", screenShotNumber);
		PlayerPrefs.Save();
	}
}
