/*
 * Toggles background music from a sprite button. Awake shows the off sprite and stops the
 * AudioSource when AppController.isMusic is false, and a click while no dialog is open flips
 * isMusic, stops or plays the audio and swaps the sprite.
 */
using UnityEngine;

public class Musicbtn : MonoBehaviour
{

    public Sprite onSprite, offSprite;
    SpriteRenderer sr;
    void Awake()
    {
        sr = GetComponent<SpriteRenderer>();
        if (!AppController.isMusic)
        {
            sr.sprite = offSprite;
            GetComponent<AudioSource>().Stop();
        }
    }
    void Update()
    {
        if (Utility.isClicked_2D(GetComponent<Collider2D>()))
            if (!AppController._isDialog)
                if (GetComponent<AudioSource>())
                {
                    if (AppController.isMusic) {
                        AppController.isMusic = false;
                        GetComponent<AudioSource>().Stop();
                        gameObject.GetComponent<SpriteRenderer>().sprite = offSprite;
                    }
                    else
                    {
                        AppController.isMusic = true;
                        GetComponent<AudioSource>().Play();
                        gameObject.GetComponent<SpriteRenderer>().sprite = onSprite;
                    }
                }
    }
}
