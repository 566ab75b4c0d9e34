/*
 * Toggles the click sound flag. Awake shows the off sprite when AppController.isSound is false,
 * and a click while no dialog is open flips isSound and swaps the sprite. Unlike the music toggle
 * it plays nothing itself; ButtonzClick checks isSound before each click.
 */
using UnityEngine;

public class Sound : MonoBehaviour
{
    public Sprite onSprite, offSprite;
    SpriteRenderer sr;
    void Awake()
    {
        sr = GetComponent<SpriteRenderer>();
        if (!AppController.isSound)
        {
            sr.sprite = offSprite;
            GetComponent<AudioSource>().Stop();
        }
    }
    void Update()
    {
        if (Utility.isClicked_2D(GetComponent<Collider2D>()))
            if (!AppController._isDialog)
            {
                if (AppController.isSound)
                {
                    AppController.isSound = false;
                    gameObject.GetComponent<SpriteRenderer>().sprite = offSprite;
                }
                else
                {
                    AppController.isSound = true;
                    gameObject.GetComponent<SpriteRenderer>().sprite = onSprite;
                }
            }
    }
}
