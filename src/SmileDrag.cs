/*
 * Lets a touch drag its object. A touch that begins on its collider stores the object's offset
 * from the touch point. From then on, each frame puts the object at the touch point plus that
 * offset, keeping its z. When touch 0 ends or is cancelled, the object is destroyed if that point
 * lies on the bin's collider.
 */
using UnityEngine;

/// <summary>
/// A sticker: it follows the finger that touched it and is thrown away when dropped on its bin.
/// </summary>
public class SmileDrag : MonoBehaviour
{
    public GameObject bin;
    bool detected;
    Vector2 offset;

    void Update()
    {
        if (Utility.isClicked_2D(GetComponent<Collider2D>()))
        {
            offset = new Vector2(transform.position.x - Utility.getPositionVector2().x, transform.position.y - Utility.getPositionVector2().y);
            detected = true;
        }
        if (detected)
        {
            transform.position = new Vector3(Utility.getPositionVector2().x + offset.x, Utility.getPositionVector2().y + offset.y, transform.position.z);
            if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended || Utility.getTouched_Phase2D(0) == TouchPhase.Canceled)
            {
                detected = false;
                Collider2D[] hit = Physics2D.OverlapPointAll(Utility.getPositionVector2());
                for (int i = 0; i < hit.Length; i++)
                {
                    if (bin && hit[i] == bin.GetComponent<Collider2D>())
                        Destroy(gameObject);
                }
            }
        }
    }
}
