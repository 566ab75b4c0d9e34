/*
 * Switches AppController into flood-fill mode when FloodFill is called, clearing the paint-ready
 * and remover flags, and plays a click sound.
 */
using UnityEngine;

public class setvariableFloodFill : MonoBehaviour
{

    public GameObject brushBar;
    AudioSource SoundSource;
    // Use this for initialization
    void Start()
    {
        // A click AudioSource is added only when none exists; an existing one is used as found.
        if (!GetComponent<AudioSource>())
        {
            SoundSource = gameObject.AddComponent<AudioSource>();
            SoundSource.playOnAwake = false;
            SoundSource.loop = false;
            SoundSource.clip = Resources.Load<AudioClip>("Mandala coloring book/click");
            SoundSource.volume = 0.8f;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void FloodFill()
    {

        AppController.isReadyToPaint = false;
        AppController.isFloodFIll = true;
        AppController.isRemover = false;
         

            // It plays only when sound is on and nothing is already playing.
            if(AppController.isSound)
            {
                if(!GetComponent<AudioSource>().isPlaying)
                {
                    GetComponent<AudioSource>().Play();
                }
            }




    }
}
