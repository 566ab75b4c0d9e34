/*
 * Lets the user drag this object sideways while OtherObject moves in the opposite direction. A tap
 * on the collider scales this object to (x, y) and records the grab offset. Each later frame moves
 * it under the finger within a clamped x range and places OtherObject at minus test times that x.
 * Lifting or cancelling the touch restores the scale.
 */
using UnityEngine;

public class DragSelection : MonoBehaviour
{

    bool detected;
    Vector2 offset;

    Vector3 initialPosition;

    Vector3 camInitailPos;

    float animTime = 0;
    bool goToInitial = true;

    private Vector3 initialScale;

    public float x = 1;
    public float y = 1;
    public float test;

    public GameObject OtherObject;

    void OnEnable()
    {
        initialScale = transform.localScale;
        initialPosition = transform.localPosition;
        goToInitial = true;
        // x minus its negation is twice x, so this yields |2x|; with x = 1.09, test = 2.18 / 100 /
        // 0.0545 = 0.4.
        var distanceBetweenPoints = Mathf.Sqrt(Mathf.Pow(Mathf.Abs(OtherObject.transform.localPosition.x - -OtherObject.transform.localPosition.x), 2));
        test = distanceBetweenPoints / 100 / 0.0545f;
    }

    void Update()
    {
        if (!AppController._isDialog && Utility.isClicked_2D(GetComponent<Collider2D>()))
        {
            Utility.SoundPollInitCall();
            animTime = 0;
            transform.localScale = new Vector3(x, y, 1);
            // The offset keeps the grab point under the finger instead of snapping the object's
            // centre to it.
            offset = new Vector2(transform.localPosition.x - Utility.getPositionVector2().x, transform.localPosition.y - Utility.getPositionVector2().y);
            detected = true;
        }

        if (detected)
        {
            transform.localPosition = new Vector3(Mathf.Clamp(Utility.getPositionVector2().x + offset.x, -2.75f, 2.7f), transform.localPosition.y, transform.position.z);
            var otherOffset = test * transform.localPosition.x;
            OtherObject.transform.localPosition = new Vector3(-otherOffset, OtherObject.transform.localPosition.y, OtherObject.transform.position.z);

            if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended || Utility.getTouched_Phase2D(0) == TouchPhase.Canceled)
            {
                detected = false;
                transform.localScale = initialScale;
            }
        }

        if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended)
        {
            if (detected == true)
            {
                detected = false;
                transform.localScale = initialScale;
            }
        }
    }

}
