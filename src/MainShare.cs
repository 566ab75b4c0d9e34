/*
 * Shares a screenshot of the current screen. Clicked hides the listed buttons and objects and
 * starts ShareScreenshot. The coroutine waits for the end of the frame, saves the screen as a PNG
 * in persistent storage and shows the buttons again. Outside the editor it then starts an Android
 * send intent carrying the image and a fixed text. isProcessing blocks a second share while one is
 * running.
 */
using System;
using System.IO;
using UnityEngine;

#region Common Attribute
using System.Collections;
using UnityEngine.UI;
#endregion

public class MainShare : MonoBehaviour
{
    #region Variable
    public GameObject[] gm;

    bool isProcessing = false;
    #endregion

    public SpriteRenderer[] otherButtons;
    public Image[] otherButtons1;

    #region Start & Update
    // Update is called once per frame
    void Update()
    {
    }
    #endregion

    public void Clicked()
    {
        if (!isProcessing)
        {
            Buttons(false);
            StartCoroutine(ShareScreenshot());
        }
    }

    /// <summary>
    /// Toggles the sprite renderers, UI images and game objects together, so none of them appears
    /// in the captured image.
    /// </summary>
    void Buttons(bool value)
    {
        for (int i = 0; i < otherButtons.Length; i++)
            otherButtons[i].enabled = value;


        for (int i = 0; i < otherButtons1.Length; i++)
            otherButtons1[i].enabled = value;

        for (int i = 0; i < gm.Length; i++)
            gm[i].SetActive(value);
    }

    public IEnumerator ShareScreenshot()
    {
        Debug.Log("come");
        isProcessing = true;

        // ReadPixels must run after the frame has finished rendering, or it would capture an
        // incomplete frame.
        yield return new WaitForEndOfFrame();
        Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        screenTexture.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0);
        screenTexture.Apply();

        byte[] dataToSave = screenTexture.EncodeToPNG();
        Destroy(screenTexture);
        // The name is the local time to the second, so two shares in the same second write the
        // same file.
        string destination = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
        string shareBody = "https://play.google.com/store/apps/details?id=com.example.paintapp";
        File.WriteAllBytes(destination, dataToSave);

        Buttons(true);

        if (!Application.isEditor)
        {
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareBody);
            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            // The image is passed as a file URI to the saved PNG; the later setType replaces
            // text/plain, so the intent is typed as image/png.
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            intentObject.Call<AndroidJavaObject>("setType", "image/png");
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intentObject);
        }
        // In the editor the file is still saved, but nothing is shared.
        isProcessing = false;
    }

}
