/*
 * Turns a tap on this object's collider into a flood fill on the texture held by the sibling
 * newColoring component. A press arms the fill. The following touch end calls PaintIt and, when
 * AppController.allow is set, converts the screen point into texture coordinates and fills there
 * with AppController.c. ResetValue restores that texture from newColoring's saved pixels.
 */
using UnityEngine;

public class Coloring : MonoBehaviour
{

    public Vector3 myPos;
    public GameObject load;
    bool clicked;
    float counter, timer;
    private Texture2D originalSpriteTexture;
    private Texture2D maskedSpriteTexture;
    private Sprite originalSprite;
    Vector2 rectPositionMin;
    Vector2 transformPixelPosition;
    Color[] pix;

    void Start()
    {
        myPos = transform.position;
        Vector3 objScreenPos = Camera.main.WorldToScreenPoint(transform.position);
        transformPixelPosition = new Vector2(objScreenPos.x, objScreenPos.y);
        // Gives the bottom-left screen corner of the texture area: the object's screen position
        // minus half the converted width and height.
        rectPositionMin = new Vector2(transformPixelPosition.x - AppController.getMWidth(GetComponent<newColoring>().maskedSpriteTexture.width) / 2, transformPixelPosition.y - AppController.getMHeight(GetComponent<newColoring>().maskedSpriteTexture.height) / 2);
    }

    void Update()
    {

        // The press only arms the fill, and only when no dialog is open and flood-fill mode is on.
        if (Utility.isClicked_2D (GetComponent<Collider2D> ()) && !AppController._isDialog && AppController.isFloodFIll)
        {
            clicked = true;
        }
        // The fill happens on release, and only after a press on this object armed it.
        if (Utility.getTouched_Phase2D (0) == TouchPhase.Ended && AppController.isFloodFIll && clicked)
        {
            GetComponent<newColoring>().PaintIt(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
            if (AppController.allow == true)
            {

                Position(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
            }
            clicked = false;
            counter = 0;
        }
    }


    public void CreateSprite()
    {
        originalSprite = GetComponent<SpriteRenderer>().sprite;
        originalSpriteTexture = GetComponent<SpriteRenderer>().sprite.texture;

        int width = originalSpriteTexture.width;
        int height = originalSpriteTexture.height;
        maskedSpriteTexture = new Texture2D(width, height, TextureFormat.RGBA32, false);
        pix = originalSprite.texture.GetPixels();
        maskedSpriteTexture.SetPixels(pix);
        maskedSpriteTexture.Apply();
        // Builds an editable RGBA32 copy of the sprite. This copy is kept in Coloring's own field,
        // not in the newColoring texture that Position and ResetValue use.
        GetComponent<SpriteRenderer>().sprite = Sprite.Create(maskedSpriteTexture, originalSprite.rect, new Vector2(0.5f, 0.5f), 100);
    }


    private void Position(Vector2 touchPos)
    {
        Vector3 objScreenPos = Camera.main.WorldToScreenPoint(transform.position);
        transformPixelPosition = new Vector2(objScreenPos.x, objScreenPos.y);
        // Recomputed on every fill, since the object may have moved since Start.
        rectPositionMin = new Vector2(transformPixelPosition.x - AppController.getMWidth(GetComponent<newColoring>().maskedSpriteTexture.width) / 2, transformPixelPosition.y - AppController.getMHeight(GetComponent<newColoring>().maskedSpriteTexture.height) / 2);

        Vector2 pixelUV;
        Vector2 difference = new Vector2(touchPos.x - transformPixelPosition.x, touchPos.y - transformPixelPosition.y);
        // Dividing the offset from the centre by localScale undoes scaling. For example, with the
        // centre at x 500, scale 2 and a tap at x 600, the offset of 100 becomes 50, giving x 550.
        Vector2 touchPosCorrected = new Vector2((difference.x / transform.localScale.x) + transformPixelPosition.x, (difference.y / transform.localScale.y) + transformPixelPosition.y);
        pixelUV = new Vector2((touchPosCorrected.x - rectPositionMin.x), (touchPosCorrected.y - rectPositionMin.y));

        // The screen offsets are converted by getRWidth and getRHeight and rounded to a pixel
        // index.
        TextureExtension.FloodFillArea(GetComponent<newColoring>().maskedSpriteTexture, Mathf.RoundToInt(AppController.getRWidth(pixelUV.x)), Mathf.RoundToInt(AppController.getRHeight(pixelUV.y)), AppController.c);

        if (AppController.isSameColor == true)
        {
            Color c = AppController.c;
            AppController.isSameColor = false;
            // Runs only when isSameColor was set, clearing it first, and fills the same spot with
            // the current color at alpha 0.
            TextureExtension.FloodFillArea1(GetComponent<newColoring>().maskedSpriteTexture, Mathf.RoundToInt(AppController.getRWidth(pixelUV.x)), Mathf.RoundToInt(AppController.getRHeight(pixelUV.y)), new Color(c.r, c.g, c.b, 0));
        }

        // A single Apply uploads the pixel writes from both fills.
        GetComponent<newColoring>().maskedSpriteTexture.Apply();

    }


    public void ResetValue()
    {
        // Restores newColoring's saved pixels and uploads them.
        GetComponent<newColoring>().maskedSpriteTexture.SetPixels(GetComponent<newColoring>().pix);
        GetComponent<newColoring>().maskedSpriteTexture.Apply();
        load.SetActive(false);
    }
    public void Undo()
    {
        // Only hides load; no pixels are changed.
        load.SetActive(false);
    }
}
