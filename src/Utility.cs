using UnityEngine;

/// <summary>
/// Touch input as the scripts read it: touch 0 is the finger, its point in screen or world units.
/// </summary>
public static class Utility
{
    static AudioSource clickSource;

    // A finger is down this frame, the frame it lifts included.
    public static bool isTouched()
    {
        return Input.touchCount > 0;
    }

    public static bool isTouchedDown()
    {
        return Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began;
    }

    public static bool isClicked_2D(Collider2D col)
    {
        if (!isTouchedDown() || col == null)
            return false;
        Collider2D[] hit = Physics2D.OverlapPointAll(getPositionVector2());
        for (int i = 0; i < hit.Length; i++)
        {
            if (hit[i] == col)
                return true;
        }
        return false;
    }

    // With no touch i, Stationary: a phase that no caller acts on.
    public static TouchPhase getTouched_Phase2D(int i)
    {
        if (Input.touchCount > i)
            return Input.GetTouch(i).phase;
        return TouchPhase.Stationary;
    }

    public static Vector2 getPositionVector2()
    {
        return Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

    public static Vector3 getPositionVector3(float z)
    {
        return new Vector3(Input.mousePosition.x, Input.mousePosition.y, z);
    }

    // The click of the buttons, from one source kept through level loads.
    public static void SoundPollInitCall()
    {
        if (clickSource == null)
        {
            GameObject obj = new GameObject("ClickSound");
            Object.DontDestroyOnLoad(obj);
            clickSource = obj.AddComponent<AudioSource>();
            clickSource.playOnAwake = false;
            clickSource.clip = Resources.Load("Mandala coloring book/click") as AudioClip;
        }
        if (AppController.isSound)
        {
            clickSource.Play();
        }
    }
}
