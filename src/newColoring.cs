/*
 * Builds a colourable copy of the page sprite and checks whether a brush stroke may land on it.
 * Awake picks the source sprite from AppController and flattens the brush into a 2D array.
 * CreateDummySprite then copies the page into a new RGBA32 texture, hides its pure red pixels and
 * shows the copy. PaintIt maps a touch onto that copy and sets AppController.allow. FirstTime and
 * FirstTimeUpdate turn the open areas of the copy into a transparent near-white, so
 * CreateDummySprite must run before them.
 */
using UnityEngine;
using System.Collections;
public class newColoring : MonoBehaviour
{
    public enum WORK_ON
    {
        CLICK,
        DRAG
    }
    public Color[] pixels;
    public string path;
    public GameObject partical;
    public bool blankPage;
    public bool updateDesign;
    public GameObject DesignMatch;
   
    public Texture2D brushTexture;
 
   
    public WORK_ON workOn = WORK_ON.CLICK;
    int count = 0;
    public Texture2D originalSpriteTexture;
    public bool thisItemSelected;
    /// <summary>
    /// Static, so it is shared by every instance and read by TestColor.TakeScreenshot. It holds
    /// flat GetPixels indexes (row * width + column), and each Awake replaces it.
    /// </summary>
    public static ArrayList pixList;
    Color colorPixel;
    Vector2 targetRectPosition_BottomLeft;
    Vector2 touchPos;
    public enum ACTION
    {
        APPEAR,
        DISAPPEAR
    }
    public ACTION action = ACTION.DISAPPEAR;
    Color spritecolor;
    float newAlphaVelue;
    [HideInInspector]
    public Color[] pix;
    public int stepSize = 1;
    Texture2D nugTexture;
    public bool isColor;
    Color color = Color.clear;
    public Color[] colorValue;
    Sprite tempSprite;
    public bool isshine;
    float myTime;
    public static bool matchingDone;
    Vector3 lastTouchMovePosition;
    bool started;
    Color[] brushTextureColor1D;
    Color[,] brushTextureColor;
    bool detected;
    [HideInInspector]
    public Texture2D maskedSpriteTexture;


    public Sprite originalSprite;
    Vector2 transformPixelPosition;
    int t;
   
    

  
    /// <summary>
    /// The sprite must be chosen before tempSprite and the texture are read, and burshWork needs
    /// brushTexture set. When updateDesign is false and blankPage is true, the sprite already on
    /// the renderer is kept.
    /// </summary>
    private void Awake()
    {

        pixList = new ArrayList();
        AppController.isFloodFIll = true;
        if (!updateDesign)
        {

            if (!blankPage)
            {
                GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(AppController.selectMod + AppController.spriteToLoad);
            }


        }
        else
        {
            GetComponent<SpriteRenderer>().sprite = AppController.saveDesignLoad;
        }



        tempSprite = GetComponent<SpriteRenderer>().sprite;
        originalSpriteTexture = tempSprite.texture;
        burshWork();
        CreateDummySprite();
        switch (action)
        {
            case ACTION.APPEAR:
                newAlphaVelue = 1f;
                break;
            case ACTION.DISAPPEAR:
                newAlphaVelue = 0;
                break;

        }
    }

    //Creating a clone of the original sprite
    public void CreateDummySprite()
    {
        originalSprite = GetComponent<SpriteRenderer>().sprite;
        originalSpriteTexture = GetComponent<SpriteRenderer>().sprite.texture;
        int width = originalSpriteTexture.width;
        int height = originalSpriteTexture.height;
        maskedSpriteTexture = new Texture2D(width, height, TextureFormat.RGBA32, false);
        pix = originalSprite.texture.GetPixels(0, 0, width, height);

        if (!updateDesign)
        {
            for (int i = 0; i < pix.Length; i++)
            {

                // A red pixel keeps its colour but gets alpha 0, becoming (1,0,0,0), the value
                // PaintIt treats as blocked. A saved design skips this, so pixList stays empty for
                // it.
                if (pix[i] == Color.red)
                {
                    pixList.Add(i);
                    pix[i].a = 0;
                }
            }
        }



       
        
        maskedSpriteTexture.SetPixels(pix);
        maskedSpriteTexture.Apply();
        GetComponent<SpriteRenderer>().sprite = Sprite.Create(maskedSpriteTexture, originalSprite.rect, new Vector2(0.5f, 0.5f), 100);
    }

    public void PaintIt(Vector2 touchPos)
    {

            if(AppController.isSound)
            {
                if(!GetComponent<AudioSource>().isPlaying)
                {
                    GetComponent<AudioSource>().Play();
                }
            }

            
        
                // Getting mask sprite and it maps exactly to stencil object its visible

              Vector3 spriteCenter =Camera.main.WorldToScreenPoint (this.transform.position);
              // The sprite's screen centre, minus half its size from getMWidth/getMHeight, gives
              // the screen position of its bottom-left corner.
              transformPixelPosition =new Vector2(spriteCenter.x,spriteCenter.y);
            // Getting position of the brush at actaul image size
    
              targetRectPosition_BottomLeft = new Vector2(transformPixelPosition.x - AppController.getMWidth(maskedSpriteTexture.width) / 2, transformPixelPosition.y - AppController.getMHeight(maskedSpriteTexture.height) / 2);

            

        switch (action)
        {
            case ACTION.DISAPPEAR:
                break;
            // The touch is first pulled back toward the centre by localScale. With centre x 500,
            // touch x 600 and scale 2, the corrected x is 100 / 2 + 500 = 550. Its offset from the
            // corner, halved and passed through getRWidth/getRHeight, is the brush centre in
            // texture pixels.
            case ACTION.APPEAR:
                    //Calculating the position
                       Vector2 touchPosCorrected = new Vector2((touchPos.x-transformPixelPosition.x)/this.transform.localScale.x+transformPixelPosition.x, (touchPos.y-transformPixelPosition.y)/this.transform.localScale.y+transformPixelPosition.y);
                       Vector2	pixelUV= new Vector2(touchPosCorrected.x-targetRectPosition_BottomLeft.x,touchPosCorrected.y-targetRectPosition_BottomLeft.y);	
                       Vector2 brushCenterOnImage = new Vector2(AppController.getRWidth(pixelUV.x / 2) - brushTexture.width / 2, AppController.getRHeight(pixelUV.y / 2) - brushTexture.height / 2);
                      Vector2 brushOver = new Vector2(AppController.getRWidth(pixelUV.x / 2) + brushTexture.width / 2, AppController.getRHeight(pixelUV.y / 2) + brushTexture.height / 2);

                    // Clamp(v, 0, v) only lifts a negative start to 0, and Clamp(v, v, size) only
                    // caps the end at the texture size. A brush starting at x = -3 with width 10
                    // gives correctX 0 and a length of 7.
                    int correctX = Mathf.RoundToInt(Mathf.Clamp(brushCenterOnImage.x, 0, brushCenterOnImage.x));
                    int correctY = Mathf.RoundToInt(Mathf.Clamp(brushCenterOnImage.y, 0, brushCenterOnImage.y));
                    int correctX1 = Mathf.RoundToInt(Mathf.Clamp(brushOver.x, brushOver.x, originalSpriteTexture.width));
                    int correctY1 = Mathf.RoundToInt(Mathf.Clamp(brushOver.y, brushOver.y, originalSpriteTexture.height));
                    int rightPixelLost = correctX - Mathf.RoundToInt(brushCenterOnImage.x);
                    int downPixelLost = correctY - Mathf.RoundToInt(brushCenterOnImage.y);
                    int blockLengthToSet = correctX1 - correctX;
                    int blockHeightToSet = correctY1 - correctY;

                    // A negative size means the brush lies wholly off one edge. In that case, or
                    // with a zero size, nothing is scanned and allow keeps its previous value.
                    if (blockLengthToSet >= 0 && blockHeightToSet >= 0)
                    {
                        int colorOfBrushNeeded = blockLengthToSet * blockHeightToSet;
                        Color[] brushTextureResized = new Color[colorOfBrushNeeded];
                        Color[] brushTextureColorCurrentScene = maskedSpriteTexture.GetPixels(correctX, correctY, blockLengthToSet, blockHeightToSet);
                        Color[] brushTextureColor1D = brushTexture.GetPixels(0, 0, blockLengthToSet, blockHeightToSet);

                        for (int colorToSet = 0; colorToSet < brushTextureColor1D.Length; colorToSet++)
                        {
                            brushTextureResized[colorToSet] = brushTextureColorCurrentScene[colorToSet];
                            // Touching any red pixel hidden by CreateDummySprite sets allow to
                            // false and stops the scan; otherwise allow ends true.
                            if (brushTextureResized[colorToSet] == new Color(1f, 0, 0, 0))
                            {
                                AppController.allow = false;
                                break;
                            }
                            else
                            {
                                AppController.allow = true;
                            }
                        }
                    }


                break;
        }
    }


    public void FirstTime()
    {

        // Every non-black pixel, red ones included, becomes this transparent near-white, so only
        // black lines stay visible. A saved design is copied back unchanged.
        Color color = new Color(0.996f, 0.996f, 0.996f, 0);
       

        Color[] pixelsToFill = originalSpriteTexture.GetPixels(0, 0, maskedSpriteTexture.width, maskedSpriteTexture.height);
        if (!updateDesign)
        {
            for (int p = 0; p < pixelsToFill.Length; p++)
            {
                if (pixelsToFill[p] != Color.black)
                {
                    pixelsToFill[p] = color;
                }

            }
        }
        

        maskedSpriteTexture.SetPixels(0, 0, maskedSpriteTexture.width, maskedSpriteTexture.height, pixelsToFill);

        maskedSpriteTexture.Apply();
    }

    public void FirstTimeUpdate()
    {



        // The fill stops at black or already-filled pixels and spreads into neighbours that match
        // the seed colour or are fully transparent. It also updates AppController.isSameColor.
        TextureExtension.FloodFillArea(maskedSpriteTexture, Mathf.RoundToInt(AppController.getRWidth(2)), Mathf.RoundToInt(AppController.getRWidth(-0.1f)), new Color( 247f/255f,  248f / 255f,  250f / 255f, 0));
        maskedSpriteTexture.Apply();
       GetComponent<SpriteRenderer>().sprite = Sprite.Create(maskedSpriteTexture,originalSprite.rect, new Vector2(0.5f, 0.5f), 100);
    }

    /// <summary>
    /// Turns the flat, row-major GetPixels array into [x, y] indexing: with a brush 4 wide, x = 1,
    /// y = 2 comes from index 2 * 4 + 1 = 9.
    /// </summary>
    public void burshWork()
    {

        brushTextureColor1D = brushTexture.GetPixels();
        brushTextureColor = new Color[brushTexture.width, brushTexture.height];
        for (int i = 0; i < brushTexture.height; i++)
        {
            for (int j = 0; j < brushTexture.width; j++)
            {
                brushTextureColor[j, i] = brushTextureColor1D[i * brushTexture.width + j];
            }
        }
    }
}
