/*
 * Drives a menu item from taps, and no input is acted on while AppController._isDialog is set.
 * When change is set, a tap on this object's 2D collider loads a scene by build index. Otherwise a
 * tap fires a named camera animator trigger and hides terminate, while Escape fires "back" and
 * shows terminate again.
 */
using UnityEngine;

public class AnimClick : MonoBehaviour
{
    public string anim;
    public int levelChange;
    public bool change;
    public GameObject terminate;

    #region Initialisation

    void Start()
    {
        // Forces the main camera's aspect ratio whatever the screen size is.
        Camera.main.aspect = 0.5625f;
    }

    #endregion

    #region Updation

    // Update is called once per frame
    void Update()
    {
        if (change)
        {
            if (Utility.isClicked_2D(GetComponent<Collider2D>()) && !AppController._isDialog)
                Application.LoadLevel(levelChange);
        }
        else
        {
            if (Utility.isClicked_2D(GetComponent<Collider2D>()) && !AppController._isDialog)
            {
                Camera.main.GetComponent<Animator>().SetTrigger(anim);
                terminate.SetActive(false);
            }

            if (Input.GetKeyUp(KeyCode.Escape) && !AppController._isDialog)
            {
                Camera.main.GetComponent<Animator>().SetTrigger("back");
                terminate.SetActive(true);
            }
        }
    }
    #endregion
}
