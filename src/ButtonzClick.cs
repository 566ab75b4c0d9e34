/*
 * Handles UI button presses. Each public method sets static flags on AppController, swaps the
 * visible scroll panel, reloads the current scene or shows the save image object, and most of them
 * play a click. Start ensures an AudioSource exists so those clicks find one, and it randomizes
 * the Image fill method.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonzClick : MonoBehaviour {


    public GameObject load,colorScrool,smileScrool,saveImage;
    AudioSource SoundSource;

    void randomFillMethod()
    {
        // Random.Range with ints excludes the maximum, so k is 0 to 5, and a k of 0 leaves the
        // Image's current fill method.
        int k=Random.Range(0,6);
        if (k == 1)
        {
            GetComponent<Image>().fillMethod = Image.FillMethod.Horizontal;
        }
        if (k == 2)
        {
            GetComponent<Image>().fillMethod = Image.FillMethod.Radial180;
        }
        if (k == 3)
        {
            GetComponent<Image>().fillMethod = Image.FillMethod.Radial360;
        }
        if (k == 4)
        {
            GetComponent<Image>().fillMethod = Image.FillMethod.Radial90;
        }
        if (k == 5)
        {
            GetComponent<Image>().fillMethod = Image.FillMethod.Vertical;
        }

    }
    // Use this for initialization
	void Start () {
     
        // An AudioSource already on the object is kept unchanged; otherwise one is added with the
        // click clip loaded from Resources.
        if (!GetComponent<AudioSource>())
        {
            SoundSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
            SoundSource.playOnAwake = false;
            SoundSource.loop = false;
            SoundSource.clip = Resources.Load("Mandala coloring book/click") as AudioClip;
            SoundSource.volume = 0.8f;
        }
        randomFillMethod();
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
    public void Remover() {

        // Selects the remover tool and turns off flood fill; the click plays only when sound is on
        // and the last click has ended.
        AppController.isRemover = true;
        AppController.isFloodFIll = false;
        AppController.isReadyToPaint = true;
        if (AppController.isSound && !GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().Play();
        }
    }

    public void delete()
    {
        Application.LoadLevel(Application.loadedLevel);

    }
    public void delete1()
    {
        Application.LoadLevel(Application.loadedLevel);

    }
    public void smile()
    {
        colorScrool.SetActive(false);
        smileScrool.SetActive(true);
        if (AppController.isSound && !GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().Play();
        }
    }
    public void smileFslse()
    {
        colorScrool.SetActive(true);
        smileScrool.SetActive(false);
    }
    public void ScaleFact()
    {
        for (int i = 0; i < transform.parent.gameObject.transform.childCount; i++)
        {
            transform.parent.gameObject.transform.GetChild(i).transform.localScale = Vector3.one;
        }
        // Every sibling is reset first so only this button stays enlarged, and small restores it
        // after 0.2 seconds.
        transform.localScale = new Vector3(1.1f,1.1f,1);
        Invoke("small", 0.2f);
    }
    void small()
    {
        transform.localScale = Vector3.one;
    }

    public void LoadBack()
    {
        saveImage.SetActive(true);

        if (AppController.isSound && !GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().Play();
        }
    }
}
