/*
 * Puts AppController into brush-painting mode. Start marks painting ready, and paintDrag sets that
 * again while turning flood fill and remover off, with a click sound.
 */
using UnityEngine;

public class setvariablePaint : MonoBehaviour
{
    public GameObject brushBar;
    public GameObject bursh;
    AudioSource SoundSource;
    // Use this for initialization
    void Start()
    {
        AppController.isReadyToPaint = true;
        // Adds a non-looping click source only when the object has no AudioSource.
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
    public void paintDrag()
    {



        if (AppController.isSound)
        {
            if (!GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Play();
            }
        }
        // Same flags as setvariableFloodFill.FloodFill, but with the first two values swapped.
        AppController.isReadyToPaint = true;
        AppController.isFloodFIll = false;
        AppController.isRemover = false;
    }
}
