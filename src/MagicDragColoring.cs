/*
 * Paints onto a runtime copy of a sprite by stamping a brush texture under the finger. Awake picks
 * the sprite (a saved design or a random resource), builds an editable ARGB32 copy and shows it;
 * for a saved design it also runs a flood fill and an alpha pass. Update hit-tests each touch
 * against this collider and pushes an undo snapshot on Began. While dragging, it interpolates
 * between the previous and current pointer so PaintIt stamps at evenly spaced points. PaintIt maps
 * a screen point to texture pixels and mixes current pixels with AppController.c according to the
 * remover and isColor flags. MagicFillColor works on the same texture and the same static
 * ReUndo.pix list.
 */
using System;
using UnityEngine;

public class MagicDragColoring : MonoBehaviour
{
    // target Appearing and Disappearing
    public enum ACTION
    {
        APPEAR,
        DISAPPEAR
    };
    public enum WORK_ON
    {
        CLICK,
        DRAG
    };
    public ACTION action = ACTION.DISAPPEAR;

    /// <summary>
    /// path holds resource path prefixes and Randi the design count for each; Awake indexes both
    /// with one random value from 0 to 9, so each needs at least ten entries.
    /// </summary>
    public string[] path;
    public int[] Randi;
    int Min = 0;
    int Max = 0;

    public GameObject partical;
    public Texture2D originalSpriteTexture;
    public Texture2D brushTexture;

    //size of step while brushing
    public int stepSize = 1;

    public WORK_ON workOn;

    /// <summary>
    /// The editable copy the renderer shows; painting, flood fills, undo and reset all write here.
    /// </summary>
    [HideInInspector]
    public Texture2D maskedSpriteTexture;

    public Sprite originalSprite;

    int count = 0;

    /// <summary>
    /// Drag painting happens only when this is set or the remover is active.
    /// </summary>
    public bool thisItemSelected = false;

    Color color = Color.clear;
    Color colorPixel;
    Vector2 transformPixelPosition;
    Vector2 targetRectPosition_BottomLeft;
    Vector2 touchPos;

    Color spritecolor;

    float newAlphaVelue = 0;

    /// <summary>
    /// Pixels of the masked texture as first built by CreateDummySprite; MagicFillColor.ResetValue
    /// writes them back.
    /// </summary>
    [HideInInspector]
    public Color[] pix;

    Texture2D nugTexture;

    /// <summary>
    /// Chooses which pixels a stroke may change; see the branches in PaintIt.
    /// </summary>
    public bool isColor;

    private Sprite tempSprite;

    public bool isshine;
    float myTime;

    public static bool matchingDone = false;


    void Awake()
    {
        // The undo list is static and shared with MagicFillColor, so it is emptied whenever a
        // painting object is created.
        ReUndo.pix.Clear();
        AppController.isReadyToPaint = true;
        AppController.isFloodFIll = false;
        // In the magic scene the sprite is the design saved in AppController; otherwise a random
        // design is loaded from Resources.
        if (AppController.isMagicScene)
        {
            GetComponent<SpriteRenderer>().sprite = AppController.saveDesignLoad;
        }
        else
        {
            // Integer Random.Range excludes its upper bound, so a is 0 to 9; SetMax sets Max to
            // Randi[a], and the second Random.Range picks a design number from 0 to Max - 1.
            int a = UnityEngine.Random.Range(0, 10);

            SetMax(a, Randi);

            GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(path[a] + UnityEngine.Random.Range(0, Max) + ")");
        }
        tempSprite = GetComponent<SpriteRenderer>().sprite;
        originalSpriteTexture = tempSprite.texture;

        // GetPixels returns rows bottom to top, so element i * width + j is column j of row i; the
        // loop repacks it as [x, y]. With a 4-pixel-wide brush, index 9 lands at [1, 2].
        brushTextureColor1D = brushTexture.GetPixels();
        brushTextureColor = new Color[brushTexture.width, brushTexture.height];

        for (int i = 0; i < brushTexture.height; i++)
        {
            for (int j = 0; j < brushTexture.width; j++)
            {
                brushTextureColor[j, i] = brushTextureColor1D[i * brushTexture.width + j];
            }
        }
        CreateDummySprite();
        // CreateDummySprite has already replaced the renderer's sprite, so from here
        // originalSpriteTexture is the masked texture itself. PaintIt and FirstTime therefore read
        // the current painted pixels, not the source asset.
        originalSpriteTexture = GetComponent<SpriteRenderer>().sprite.texture;

        Vector3 worldPos = Camera.main.WorldToScreenPoint(transform.position);

        transformPixelPosition = new Vector2(worldPos.x, worldPos.y);

        // Bottom-left screen corner of the sprite: its screen centre minus half the on-screen size
        // that AppController.getMWidth and getMHeight return for the texture size.
        targetRectPosition_BottomLeft = new Vector2(transformPixelPosition.x - AppController.getMWidth(maskedSpriteTexture.width) / 2, transformPixelPosition.y - AppController.getMHeight(maskedSpriteTexture.height) / 2);
        // FirstTimeUpdate fills the masked texture first, so FirstTime reads the filled pixels.
        // FirstTime then clears AppController.isMagicScene, so objects created later take the
        // random-design path.
        if (AppController.isMagicScene)
        {
            FirstTimeUpdate();
            FirstTime();
        }
        switch (action)
        {
            case ACTION.APPEAR:
                newAlphaVelue = 1;
                break;
            case ACTION.DISAPPEAR:
                newAlphaVelue = 0;
                break;
        }
    }

    /// <summary>
    /// Max becomes designCounts[pathIndex] only when pathIndex is below path.Length; otherwise Max
    /// keeps its previous value.
    /// </summary>
    void SetMax(int pathIndex, int[] designCounts)
    {
        for (int i = 0; i < path.Length; i++)
        {
            if (i == pathIndex)
            {
                Max = designCounts[pathIndex];

                Debug.Log(i + " : " + designCounts[i]);
            }
        }
    }

    /// <summary>
    /// Copies the current sprite's pixels into a new ARGB32 texture without mipmaps. It shows the
    /// copy as a new sprite with the same rect, a centred pivot and 50 pixels per unit. Outside the
    /// magic scene the copy is reduced to two tones: pure black becomes white and every other
    /// colour becomes an opaque near-white.
    /// </summary>
    public void CreateDummySprite()
    {
        originalSprite = GetComponent<SpriteRenderer>().sprite;
        originalSpriteTexture = GetComponent<SpriteRenderer>().sprite.texture;
        int textureWidth = originalSpriteTexture.width;
        int textureHeight = originalSpriteTexture.height;

        maskedSpriteTexture = new Texture2D(textureWidth, textureHeight, TextureFormat.ARGB32, false);

        // Kept in the pix field so MagicFillColor.ResetValue can restore exactly this starting
        // image.
        pix = originalSprite.texture.GetPixels(0, 0, textureWidth, textureHeight);

        Color color = new Color(0.996f, 0.996f, 0.996f, 1);

        if (!AppController.isMagicScene)
        {
            for (int i = 0; i < pix.Length; i++)
            {
                if (pix[i] != Color.black)
                {
                    pix[i] = color;
                }
                else
                {
                    pix[i] = Color.white;
                }
            }
        }

        maskedSpriteTexture.SetPixels(pix);
        maskedSpriteTexture.Apply(false);

        GetComponent<SpriteRenderer>().sprite = Sprite.Create(maskedSpriteTexture, originalSprite.rect, new Vector2(0.5f, 0.5f), 50f);
    }

    void Update()
    {
        // The particle follows the pointer and is visible only while detected is set.
        partical.SetActive(detected);
        partical.transform.position = Utility.getPositionVector2();
        // AppController.isReadyToPaint gates all painting; Awake sets it to true.
        if (Utility.isTouched() && AppController.isReadyToPaint)
        {

            touchPos = Utility.getPositionVector2();

            // Work On Click or if Remover is Active
            if (Utility.getTouched_Phase2D(0) == TouchPhase.Began && !detected)
            {
                // OverlapPointAll returns every collider at the point, so overlapping objects do
                // not hide this one; a stroke starts only if this object's own collider is among
                // them.
                Collider2D[] hit = Physics2D.OverlapPointAll(touchPos);
                for (int i = 0; i < hit.Length; i++)
                {
                    if (hit[i] == GetComponent<Collider2D>())
                    {
                        // Only this Began branch pushes a snapshot; drag frames do not, so one
                        // undo returns to the state before the touch that began on this object.
                        ReUndo.pix.Add(maskedSpriteTexture.GetPixels());
                        // Painting uses Input.mousePosition in screen pixels, while the hit test
                        // above uses the point from Utility.getPositionVector2.
                        PaintIt(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                        detected = true;
                        break;
                    }
                }
            }
            // Work On Drag
            if (Utility.getTouched_Phase2D(0) == TouchPhase.Moved && workOn == WORK_ON.DRAG)
            {
                Collider2D[] hit = Physics2D.OverlapPointAll(touchPos);
                for (int i = 0; i < hit.Length; i++)
                {
                    // Drag painting needs the pointer over this collider and either this item
                    // selected or the remover active.
                    if ((hit[i] == GetComponent<Collider2D>() && thisItemSelected) || (hit[i] == GetComponent<Collider2D>() && AppController.isRemover))
                    {
                        // Between two move events the pointer can jump many pixels, so the gap
                        // from lastTouchMovePosition to the current position is filled with stamps
                        // every stepSize pixels along the longer axis.
                        if (started)
                        {
                            // For equal x values the float division gives an infinite or NaN slope
                            // rather than an exception; the vertical branch below does not read
                            // it.
                            float slope = (Input.mousePosition.y - lastTouchMovePosition.y) / (Input.mousePosition.x - lastTouchMovePosition.x);
                            float yIntercept = Input.mousePosition.y - slope * Input.mousePosition.x;
                            // Vertical move: the endpoints are ordered so y rises, then x stays
                            // fixed while y steps by stepSize.
                            if ((Input.mousePosition.x - lastTouchMovePosition.x) == 0)
                            {
                                float x1 = lastTouchMovePosition.x, y1 = lastTouchMovePosition.y, x2 = Input.mousePosition.x, y2 = Input.mousePosition.y;
                                if (y1 > y2)
                                {
                                    x2 = lastTouchMovePosition.x;
                                    y2 = lastTouchMovePosition.y;
                                    x1 = Input.mousePosition.x;
                                    y1 = Input.mousePosition.y;
                                }
                                PaintIt(new Vector2(x1, y1));
                                float x = x1;
                                for (int y = ((int)y1) + stepSize; y <= ((int)y2); y += stepSize)
                                {
                                    PaintIt(new Vector2(x, y));
                                }
                            }
                            else
                            {
                                // Shallow line: step along x and take y from the line equation.
                                // From (100, 100) to (110, 104) the slope is 0.4 and the intercept
                                // 60, so with stepSize 1 stamps land at x = 101..110 with y
                                // running from 100.4 to 104.
                                if (slope > -1 && slope < 1)
                                {
                                    float x1 = lastTouchMovePosition.x, y1 = lastTouchMovePosition.y, x2 = Input.mousePosition.x, y2 = Input.mousePosition.y;
                                    // Swapping makes x1 <= x2 so the loop runs forward; without it
                                    // a leftward drag would get only the first stamp.
                                    if (x1 > x2)
                                    {
                                        x2 = lastTouchMovePosition.x;
                                        y2 = lastTouchMovePosition.y;
                                        x1 = Input.mousePosition.x;
                                        y1 = Input.mousePosition.y;
                                    }
                                    PaintIt(new Vector2(x1, y1));
                                    float y = y1;
                                    for (int x = ((int)x1) + stepSize; x <= ((int)x2); x += stepSize)
                                    {
                                        y = slope * x + yIntercept;
                                        PaintIt(new Vector2(x, y));
                                    }
                                }
                                else
                                {
                                    // Steep line: step along y and move x by stepSize / slope per
                                    // stamp; with slope 4 and stepSize 2, x advances 0.5 per
                                    // stamp.
                                    float x1 = lastTouchMovePosition.x, y1 = lastTouchMovePosition.y, x2 = Input.mousePosition.x, y2 = Input.mousePosition.y;
                                    if (y1 > y2)
                                    {
                                        x2 = lastTouchMovePosition.x;
                                        y2 = lastTouchMovePosition.y;
                                        x1 = Input.mousePosition.x;
                                        y1 = Input.mousePosition.y;
                                    }
                                    PaintIt(new Vector2(x1, y1));
                                    float x = x1;
                                    for (int y = ((int)y1) + stepSize; y <= ((int)y2); y += stepSize)
                                    {
                                        x += (1f / slope) * stepSize;
                                        PaintIt(new Vector2(x, y));
                                    }
                                }
                            }
                            // The next frame's segment starts where this one ended.
                            lastTouchMovePosition = Input.mousePosition;
                            maskedSpriteTexture.Apply();
                        }
                        else
                        {
                            // The first move of a stroke has no earlier point, so it only records
                            // the position and stamps once.
                            started = true;
                            lastTouchMovePosition = Input.mousePosition;
                            PaintIt(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                        }
                        detected = true;
                        break;
                    }
                }
            }
            else if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended || Utility.getTouched_Phase2D(0) == TouchPhase.Canceled)
            {
                // Ending or cancelling the touch closes the stroke, so the next move does not draw
                // a line back to the old point.
                if (detected)
                {
                    started = false;
                    detected = false;
                }
            }
            else
            {
                // Any other case, including the Began frame handled above and Stationary touches,
                // clears detected, which hides the particle.
                detected = false;
            }
        }
    }

    /// <summary>
    /// Screen position of the last drag sample, and whether the current stroke already has one.
    /// </summary>
    Vector3 lastTouchMovePosition;
    bool started = false;

    /// <summary>
    /// Recomputes the sprite's screen rect on every call, converts touchPos to texture pixels and
    /// rewrites the brush-sized square around that point. Only the APPEAR action changes pixels;
    /// with DISAPPEAR the call does nothing.
    /// </summary>
    void PaintIt(Vector2 touchPos)
    {
        //Calculate the position
        Vector3 worldPos = Camera.main.WorldToScreenPoint(transform.position);

        transformPixelPosition = new Vector2(worldPos.x, worldPos.y);

        targetRectPosition_BottomLeft = new Vector2(transformPixelPosition.x - AppController.getMWidth(maskedSpriteTexture.width) / 2, transformPixelPosition.y - AppController.getMHeight(maskedSpriteTexture.height) / 2);

        // Determine which case has been selected and apply accordingly
        switch (action)
        {

            // Target will Appear exact in the Shape where we have passed the Touch
            case ACTION.APPEAR:
                {
                    //	Calculate the new position after the transform applies

                    Vector2 touchPosCorrected = new Vector2(((touchPos.x - transformPixelPosition.x) / transform.localScale.x) + transformPixelPosition.x, ((touchPos.y - transformPixelPosition.y) / transform.localScale.y) + transformPixelPosition.y);

                    //	Calculate the position of the Target relevent to origin
                    Vector2 pixelUV = new Vector2(touchPosCorrected.x - targetRectPosition_BottomLeft.x, touchPosCorrected.y - targetRectPosition_BottomLeft.y);

                    // Determine the starting and ending(x,y) that we have to operate on.Considering these nos. to be in the middle as we need to work on Circular Brush Texture first :
                    // Then the starting point say (x,y) can be calculated as currentPositionOfTouch(x,y) - (totalWidthOfBrush/2,totalHeightOfBrush/2)
                    // and the ending point (x,y) will be (currentPositionOfTouch(x,y) + (totalWidthOfBrush/2,totalHeightOfBrush/2)
                    Vector2 start = new Vector2(AppController.getRWidth(pixelUV.x / 2) - brushTexture.width / 2, AppController.getRHeight(pixelUV.y / 2) - brushTexture.height / 2);
                    // touchPosCorrected divides the offset from the sprite's screen centre by the
                    // local scale: a touch at x 600 around a centre at 500 with scale 2 maps to
                    // 550. start and end bound a brush-sized square centred on the pixel that
                    // getRWidth and getRHeight give for half of pixelUV.
                    Vector2 end = new Vector2(AppController.getRWidth(pixelUV.x / 2) + brushTexture.width / 2, AppController.getRHeight(pixelUV.y / 2) + brushTexture.height / 2);

                    //Get the Starting and ending(x,y) Pixel for a selected Brush//
                    //Start Pixels :
                    int startX = Mathf.RoundToInt(Mathf.Clamp(start.x, 0, start.x));
                    // Clamping with the value as its own upper bound only lifts negatives to 0,
                    // and the end clamps only cap at the texture size. For example, a 32-pixel
                    // brush centred at x 10 gives start -6 and end 26, so startX is 0.
                    int startY = Mathf.RoundToInt(Mathf.Clamp(start.y, 0, start.y));
                    //End Pixels :
                    int endX = Mathf.RoundToInt(Mathf.Clamp(end.x, end.x, originalSpriteTexture.width));
                    int endY = Mathf.RoundToInt(Mathf.Clamp(end.y, end.y, originalSpriteTexture.height));


                    //Start to End pixels for each x,y as calculated
                    int xStartPixel = startX - Mathf.RoundToInt(start.x);
                    // How far the clipped square starts inside the brush: 0 - (-6) = 6 in that
                    // example.
                    int yStartPixel = startY - Mathf.RoundToInt(start.y);

                    // Clipped width and height: 26 - 0 = 26 in that example, so the brush is read
                    // from column 6 to 31.
                    int xEndPixel = endX - startX;
                    int yEndPixel = endY - startY;

                    // All three arrays cover the same rectangle, so index i is the same pixel in
                    // each. Because originalSpriteTexture is the masked texture, this array and
                    // spritePixels start as equal copies, and only this one is edited. It is a
                    // local that hides the brushTextureColor field.
                    Color[] brushTextureColor = originalSpriteTexture.GetPixels(startX, startY, xEndPixel, yEndPixel);

                    //Get the pixel for the Original Sprite Texture
                    Color[] spritePixels = maskedSpriteTexture.GetPixels(startX, startY, xEndPixel, yEndPixel);
                    Color[] brushPixels = brushTexture.GetPixels(xStartPixel, yStartPixel, xEndPixel, yEndPixel);
                    //Set the color that we are coloring with
                    if (AppController.isRemover)
                    {
                        // Pure black pixels are never changed in either remover branch or in the
                        // isColor paint branch, which keeps black lines intact.
                        if (!isColor)
                        {
                            // Without isColor, every non-black pixel under an opaque brush pixel
                            // becomes transparent; pixels under the brush's transparent part are
                            // rewritten with their current value.
                            for (int i = 0; i < brushTextureColor.Length; i++)
                            {
                                if (brushTextureColor[i] != Color.black)
                                {
                                    brushTextureColor[i].a = 0;
                                    if (brushPixels[i].a == 0)
                                        brushTextureColor[i] = spritePixels[i];
                                }
                            }
                        }
                        else
                        {
                            // With isColor, the same rule applies, but pixels outside the brush
                            // shape are simply left as read.
                            for (int i = 0; i < brushTextureColor.Length; i++)
                            {
                                if (brushTextureColor[i] != Color.black && brushPixels[i].a != 0)
                                    brushTextureColor[i].a = 0;
                            }
                        }
                    }
                    else
                    {
                        if (isColor)
                        {
                            // Non-black pixels under the brush shape take AppController.c.
                            for (int i = 0; i < brushTextureColor.Length; i++)
                            {
                                if (brushTextureColor[i] != Color.black)
                                {
                                    brushTextureColor[i] = AppController.c;
                                    if (brushPixels[i].a == 0)
                                        brushTextureColor[i] = spritePixels[i];
                                }
                            }
                        }
                        else
                        {
                            // Pure white pixels are kept, and every other pixel under the brush
                            // shape takes AppController.c.
                            for (int i = 0; i < brushTextureColor.Length; i++)
                            {
                                if (brushTextureColor[i] != Color.white && !AppController.isRemover)
                                {
                                    brushTextureColor[i] = AppController.c;
                                    if (brushPixels[i].a == 0)
                                        brushTextureColor[i] = spritePixels[i];
                                }
                            }
                        }
                    }

                    // Writes the edited rectangle back and uploads it, so each stamp shows at
                    // once.
                    maskedSpriteTexture.SetPixels(startX, startY, xEndPixel, yEndPixel, brushTextureColor);
                    maskedSpriteTexture.Apply();
                    break;
                }
        }
    }

    /// <summary>
    /// Brush pixels filled in Awake as a flat array and as an [x, y] grid; PaintIt reads the brush
    /// through GetPixels instead.
    /// </summary>
    Color[] brushTextureColor1D;
    Color[,] brushTextureColor;

    /// <summary>
    /// Set while this object is being painted; drives the particle and stops a second Began
    /// snapshot.
    /// </summary>
    bool detected;

    /// <summary>
    /// Rewrites the whole masked texture from its current pixels, then clears
    /// AppController.isMagicScene. Outside the magic scene, every pixel that is not pure white
    /// becomes a fully transparent near-white; in the magic scene pixels are written back as read.
    /// </summary>
    public void FirstTime()
    {
        Color color = new Color(0.996f, 0.996f, 0.996f, 0);
        Color[] tempTextureColor = originalSpriteTexture.GetPixels(0, 0, maskedSpriteTexture.width, maskedSpriteTexture.height);

        if (!AppController.isMagicScene)
        {
            for (int i = 0; i < tempTextureColor.Length; i++)
            {
                if (tempTextureColor[i] != Color.white)
                {
                    tempTextureColor[i] = color;
                }
            }
        }
        else
        {
            for (int i = 0; i < tempTextureColor.Length; i++)
            {
                if (tempTextureColor[i] == color)
                {
                    tempTextureColor[i] = color;
                }
            }
        }
        maskedSpriteTexture.SetPixels(0, 0, maskedSpriteTexture.width, maskedSpriteTexture.height, tempTextureColor);
        maskedSpriteTexture.Apply();
        AppController.isMagicScene = false;
    }

    /// <summary>
    /// Flood-fills the masked texture with a fixed light colour from a fixed start pixel through
    /// TextureExtension. It then wraps the texture in a new sprite with a centred pivot and 50
    /// pixels per unit.
    /// </summary>
    public void FirstTimeUpdate()
    {
        TextureExtension.FloodFillAreaForMagicWork(maskedSpriteTexture, Mathf.RoundToInt(AppController.getRWidth(2)), Mathf.RoundToInt(AppController.getRWidth(-0.1f)), new Color(247f / 255f, 248f / 255f, 250f / 255f, 1));
        maskedSpriteTexture.Apply();

        GetComponent<SpriteRenderer>().sprite = Sprite.Create(maskedSpriteTexture, originalSprite.rect, new Vector2(0.5f, 0.5f), 50f);
    }
}
