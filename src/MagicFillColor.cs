/*
 * Adds tap-to-fill on top of the sibling MagicDragColoring. A tap that starts on this collider and
 * ends within two seconds while AppController.isFloodFIll is on flood-fills the tapped region of
 * MagicDragColoring's masked texture with AppController.c. The class also offers reset, which
 * restores MagicDragColoring.pix, and undo, which pops the ReUndo.pix snapshot list that both
 * components push to. Start relies on MagicDragColoring.Awake having built the masked texture
 * before it runs.
 */
using UnityEngine;

public class MagicFillColor : MonoBehaviour
{

    bool clicked = false;
    float counter = 0;
    float timer;

    Texture2D originalSpriteTexture;
    Texture2D maskedSpriteTexture;
    Sprite originalSprite;

    Vector2 rectPositionMin;

    Vector2 transformPixelPosition;

    #region initialisation

    void Start()
    {
        Vector3 worldPos = Camera.main.WorldToScreenPoint(transform.position);

        transformPixelPosition = new Vector2(worldPos.x, worldPos.y);

        rectPositionMin = new Vector2(transformPixelPosition.x - AppController.getMWidth(GetComponent<MagicDragColoring>().maskedSpriteTexture.width) / 2, transformPixelPosition.y - AppController.getMHeight(GetComponent<MagicDragColoring>().maskedSpriteTexture.height) / 2);
    }

    #endregion

    Color[] pix;

    #region updation
    // Update is called once per frame
    void Update()
    {
        // counter measures time since the tap started; after more than two seconds the pending tap
        // is dropped, so a long press does not fill.
        if (clicked)
        {
            counter += Time.deltaTime;
            if (counter > 2)
            {
                clicked = false;
                counter = 0;
            }
        }

        if (Utility.isClicked_2D(GetComponent<Collider2D>()) && !AppController._isDialog && AppController.isFloodFIll)
            clicked = true;


        // The fill happens on release, at the release position in screen pixels, and then the
        // pending tap is cleared.
        if (counter < 2 && AppController.isFloodFIll && Utility.getTouched_Phase2D(0) == TouchPhase.Ended && clicked)
        {
            Position(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
            clicked = false;
            counter = 0;
        }
    }
    #endregion

    /// <summary>
    /// Makes an editable ARGB32 copy of the current sprite's texture and shows it as a new sprite
    /// at 100 pixels per unit. Position, ResetValue and Undo work on MagicDragColoring's texture
    /// instead.
    /// </summary>
    public void CreateSprite()
    {
        originalSprite = GetComponent<SpriteRenderer>().sprite;
        originalSpriteTexture = GetComponent<SpriteRenderer>().sprite.texture;
        int textureWidth = originalSpriteTexture.width;
        int textureHeight = originalSpriteTexture.height;

        maskedSpriteTexture = new Texture2D(textureWidth, textureHeight, TextureFormat.ARGB32, false);

        pix = originalSprite.texture.GetPixels();

        maskedSpriteTexture.SetPixels(pix);
        maskedSpriteTexture.Apply();

        GetComponent<SpriteRenderer>().sprite = Sprite.Create(maskedSpriteTexture, originalSprite.rect, new Vector2(0.5f, 0.5f), 100f);
    }

    void Position(Vector2 touchPos)
    {
        //Calculate the position
        Vector3 worldPos = Camera.main.WorldToScreenPoint(transform.position);

        transformPixelPosition = new Vector2(worldPos.x, worldPos.y);

        // Same screen-to-pixel mapping as MagicDragColoring.PaintIt, so a fill starts at the pixel
        // a brush stamp would hit.
        rectPositionMin = new Vector2(transformPixelPosition.x - AppController.getMWidth(GetComponent<MagicDragColoring>().maskedSpriteTexture.width) / 2, transformPixelPosition.y - AppController.getMHeight(GetComponent<MagicDragColoring>().maskedSpriteTexture.height) / 2);

        //Calculate the new position after the transform applies
        Vector2 touchPosCorrected = new Vector2(((touchPos.x - transformPixelPosition.x) / transform.localScale.x) + transformPixelPosition.x, ((touchPos.y - transformPixelPosition.y) / transform.localScale.y) + transformPixelPosition.y);
        //Calculate the position of the Target relevent to origin
        Vector2 pixelUV = new Vector2(touchPosCorrected.x - rectPositionMin.x, touchPosCorrected.y - rectPositionMin.y);

        // The snapshot is taken before filling, so Undo restores the image as it was before this
        // fill.
        ReUndo.pix.Add(GetComponent<MagicDragColoring>().maskedSpriteTexture.GetPixels());
        //Execute FloodFillArea Function to fill the Color RGB Pixel.

        TextureExtension.FloodFillAreaForMagicWork(GetComponent<MagicDragColoring>().maskedSpriteTexture, Mathf.RoundToInt(AppController.getRWidth(pixelUV.x / 2)), Mathf.RoundToInt(AppController.getRHeight(pixelUV.y / 2)), AppController.c);

        // When AppController.isSameColor is set, a second fill from the same pixel uses the chosen
        // colour with zero alpha; the flag is cleared first, so this runs once per request.
        if (AppController.isSameColor)
        {
            Color tmp = AppController.c;
            AppController.isSameColor = false;
            TextureExtension.FloodFillAreaForMagicWork1(GetComponent<MagicDragColoring>().maskedSpriteTexture, Mathf.RoundToInt(AppController.getRWidth(pixelUV.x / 2)), Mathf.RoundToInt(AppController.getRHeight(pixelUV.y / 2)), new Color(tmp.r, tmp.g, tmp.b, 0));
        }
        GetComponent<MagicDragColoring>().maskedSpriteTexture.Apply();
    }

    /*
     *  This function will reset everything -  use in reset button
     *
     */
    public void ResetValue()
    {
        // Restores the image built by MagicDragColoring.CreateDummySprite; the undo list is left
        // as it is.
        GetComponent<MagicDragColoring>().maskedSpriteTexture.SetPixels(GetComponent<MagicDragColoring>().pix);
        GetComponent<MagicDragColoring>().maskedSpriteTexture.Apply();
    }

    public void Undo()
    {
        // An empty list does nothing; otherwise the newest snapshot is applied and removed, so
        // repeated calls step back one stroke or fill at a time.
        if (ReUndo.pix.Count >= 1)
        {
            GetComponent<MagicDragColoring>().maskedSpriteTexture.SetPixels(ReUndo.pix [ReUndo.pix.Count - 1]);

            ReUndo.pix.RemoveAt(ReUndo.pix.Count - 1);

            GetComponent<MagicDragColoring>().maskedSpriteTexture.Apply();
        }
    }
}
