/*
 * Lets the player erase or reveal a sprite by touching it. Awake copies the sprite's texture into
 * a writable RGBA32 copy that the renderer then shows, caches the brush as a 2D array and works
 * out the sprite's screen-space bottom-left corner. Update hit-tests the touch against this
 * object's collider and calls PaintIt at the touch point when the touch begins. In DRAG mode it
 * also calls PaintIt at points spaced along the segment between successive move positions. PaintIt
 * either forwards to EatIt, which sets the alpha of brush-covered pixels, or stamps palette
 * colours through the brush; both write into the masked copy and Apply it.
 */
using UnityEngine;

public class AppearDisappearSpirite_Line_Box : MonoBehaviour {
	//This script takes actions two actions appear or disappear on a sprite
	//********* To run the script the texture parameter of the sprite should be set to " advance" from "simple"
	public enum ACTION{ APPEAR, DISAPPEAR };//an enum that contains actions that can be performed by the script
	public enum WORK_ON{ CLICK, DRAG };

	/// <summary>
	/// EatIt only touches pixels where this brush has alpha exactly 1, while PaintIt's APPEAR
	/// branch paints every pixel whose brush alpha is not zero.
	/// </summary>
	public Texture2D brushTexture;//this texture defines the brush size
	public ACTION action = ACTION.DISAPPEAR;//defines the current action to be set on the sprite, sets to disappear by default
	public WORK_ON workOn;
	private Sprite originalSprite;//stores the sprite
	/// <summary>
	/// Although public, Awake and changeTexture overwrite it with the renderer's current sprite
	/// texture.
	/// </summary>
	public Texture2D originalSpriteTexture;
	/// <summary>
	/// The writable copy that is displayed and edited; every stroke writes here and never into the
	/// source texture.
	/// </summary>
	private Texture2D maskedSpriteTexture;
	private Color colorPixel;
	private Color color = Color.clear;
	private Color maskCOlor;
	/// <summary>
	/// Screen-space bottom-left corner of the sprite, subtracted from touch positions to get a
	/// sprite-local offset.
	/// </summary>
	private Vector2 rectPositionMin;
	private Vector2 touchPos;

	private Color spritecolor;
	/// <summary>
	/// Alpha written by EatIt's DISAPPEAR branch: 1 for APPEAR, 0 for DISAPPEAR.
	/// </summary>
	private float newAlphaVelue;

	/// <summary>
	/// Screen-pixel spacing between interpolated brush stamps while dragging; it must be above zero
	/// or the interpolation loops never advance.
	/// </summary>
	public int stepSize = 1;
	private Texture2D nugTexture;

	public bool isColor;
	/// <summary>
	/// Palette read in PaintIt at index 0 and at AppController.paintColorSelected, so both indices
	/// must be in range.
	/// </summary>
	public Color[] colorValue;
	/// <summary>
	/// Screen position of the previous drag stamp, meaningful only while started is true.
	/// </summary>
	private Vector3 lastTouchMovePosition;
	private bool started;
	private Color[] brushTextureColor1D;
	private Color[,] brushTextureColor;
	private Color maskColor;
	private bool isMaskColor;
	/// <summary>
	/// True once the current touch has hit this object; it is cleared when the touch ends or no
	/// touch is present.
	/// </summary>
	private bool detected;
	// Use this for initialization
	void Awake () {
		//init the textures
        originalSpriteTexture = GetComponent<SpriteRenderer>().sprite.texture;
        nugTexture = GetComponent<SpriteRenderer>().sprite.texture;
		brushTextureColor1D = brushTexture.GetPixels (); 
		brushTextureColor = new Color[brushTexture.width, brushTexture.height];
		// GetPixels returns rows from the bottom, so row x, column y sits at x*width+y; with width
		// 4, row 1, column 2 reads index 6 into brushTextureColor[2,1].
		for(int x=0;x<brushTexture.height;x++)
		{
			for(int y=0;y<brushTexture.width;y++)
				brushTextureColor[y,x] = brushTextureColor1D[((x*brushTexture.width) + y)];
		}

		// Must run before the next lines, which read maskedSpriteTexture.width and height.
		CreateDummySprite ();//create the masked sprite
		Vector3 temp = Camera.main.WorldToScreenPoint (transform.position);
		Vector2 spriteCenter = new Vector2 (temp.x, temp.y);
		// The sprite centre's screen position minus half the texture size, as converted by
		// AppController.getMWidth and getMHeight.
		rectPositionMin = new Vector2 (spriteCenter.x - AppController.getMWidth (maskedSpriteTexture.width) / 2, spriteCenter.y - AppController.getMHeight (maskedSpriteTexture.height) / 2);
		//diclare to the alpha values for the action performed appear or disappear
		switch (action) {
		case ACTION.APPEAR:
			newAlphaVelue = 1.0f;
			break;
		case ACTION.DISAPPEAR:
			newAlphaVelue = 0.0f;
			break;
		default:
			break;
		}
	}
	
	// To create sprites that can be mased by copying the original sprite
	// since the originalSpriteTexture is set to "advance" from "simple" in the sprite
	public void CreateDummySprite(){
		//grab the sprite
		originalSprite = GetComponent<SpriteRenderer>().sprite;
		//get the width and height
		int w = originalSpriteTexture.width;
		int h = originalSpriteTexture.height;
		
		//create the texture masked sprite texture
		maskedSpriteTexture = new Texture2D (w, h, TextureFormat.RGBA32, false);
		
		//grab the colors from the sprites given texture and set it ot the masked texture
		Color[] p = originalSprite.texture.GetPixels(0, 0, w, h);
		// GetPixels needs the source texture to be readable, otherwise Unity throws here.
		maskedSpriteTexture.SetPixels (p);
		// Apply uploads the copied pixels; the new sprite keeps the original rect with a centred
		// pivot and 100 pixels per unit, so later reads of the renderer's sprite texture return
		// this copy.
		maskedSpriteTexture.Apply ();
		
		//create a new sprite and replicate it by copying the masked sprite texture
		//the toher parameters are set accordingly 
		GetComponent<SpriteRenderer>().sprite = Sprite.Create(maskedSpriteTexture, originalSprite.rect, new Vector2(0.5f, 0.5f), 100.0f);
	}
	
	// Update is called once per frame
	void Update () {

		if (Utility.isTouched ()) {
			touchPos = Utility.getPositionVector2 ();
			// On the first frame of a touch, paint once only if the hit list contains this
			// object's collider; painting uses Input.mousePosition screen coordinates.
			if(Utility.getTouched_Phase2D(0)==TouchPhase.Began)
			{
			if(!detected)
			{
			Collider2D[] hit = Physics2D.OverlapPointAll(touchPos);
			for (int i = 0; i < hit.Length; i++)
			{
				if (hit[i] == GetComponent<Collider2D>())
				{
					PaintIt (new Vector2(Input.mousePosition.x,Input.mousePosition.y));
					detected = true;
					break;
				}
			}
			}
			}
			// While dragging over this collider, the gap between the last and current positions is
			// filled so fast moves leave a continuous stroke.
			if (Utility.getTouched_Phase2D(0)==TouchPhase.Moved && workOn == WORK_ON.DRAG) {
				Collider2D[] hit = Physics2D.OverlapPointAll(touchPos);
				for (int h = 0; h < hit.Length; h++)
				{
					if (hit[h] == GetComponent<Collider2D>())
					{
						if (started) {
							float dy = Input.mousePosition.y - lastTouchMovePosition.y;
							float dx = Input.mousePosition.x - lastTouchMovePosition.x;
							// Line through both points as y = s*x + c; for example, (10,10) to
							// (20,14) gives s = 0.4 and c = 6.
							float s = dy/dx;
							float c = Input.mousePosition.y - s*Input.mousePosition.x;
							
							// Vertical move: stamp straight up the column, since the slope cannot
							// be used.
							if(dx==0)
							{
								float x = lastTouchMovePosition.x;
								float y = lastTouchMovePosition.y;
								
								float xEnd = Input.mousePosition.x;
								float yEnd = Input.mousePosition.y;
								
								
								// Endpoints are swapped so the loop always runs upward.
								if(y>yEnd)
								{
									xEnd = lastTouchMovePosition.x;
									yEnd = lastTouchMovePosition.y;
									x = Input.mousePosition.x;
									y = Input.mousePosition.y;
								}
								
								PaintIt (new Vector2(x,y));
								for(float i = (int)y+(stepSize);i<=(int)yEnd;i=i+(stepSize))
								{
									
									PaintIt (new Vector2(x,i));
								}
			
							}else if((s>-1) && (s<1))
							{
								// Shallow slope: step along x and compute y; in the example, x =
								// 11..20 gives y = 10.4 up to 14.
								float x = lastTouchMovePosition.x;
								float y = lastTouchMovePosition.y;
								
								float xEnd = Input.mousePosition.x;
								float yEnd = Input.mousePosition.y;
								
								
								if(x>xEnd)
								{
									xEnd = lastTouchMovePosition.x;
									yEnd = lastTouchMovePosition.y;
									x = Input.mousePosition.x;
									y = Input.mousePosition.y;
								}
								
								PaintIt (new Vector2(x,y));
								float y1 = y;
								for(float i = (int)x+(stepSize);i<=(int)xEnd;i=i+(stepSize))
								{
									y1 = s*i+c;
									PaintIt (new Vector2(i,y1));
								}
							}else{
								
								// Steep slope: step along y and shift x by stepSize/s per step;
								// for example, (10,10) to (12,20) gives s = 5, so x grows by 0.2
								// per step.
								float x = lastTouchMovePosition.x;
								float y = lastTouchMovePosition.y;
								
								float xEnd = Input.mousePosition.x;
								float yEnd = Input.mousePosition.y;
								
								if(y>yEnd)
								{
									xEnd = lastTouchMovePosition.x;
									yEnd = lastTouchMovePosition.y;
									x = Input.mousePosition.x;
									y = Input.mousePosition.y;
								}
								
								PaintIt (new Vector2(x,y));
								float lineX = x;
								
								
								for(float i = (int)y+(stepSize);i<=(int)yEnd;i=i+(stepSize))
								{
									lineX = lineX + (1/s*stepSize);

									PaintIt (new Vector2(lineX,i));
								}
							}
							
							// The current point becomes the start of the next segment.
							lastTouchMovePosition = Input.mousePosition;
							
							maskedSpriteTexture.Apply();
							
						}else{
							// The first moved frame only stamps and records the point, so there is
							// no segment to fill yet.
							started = true;
							lastTouchMovePosition = Input.mousePosition;
							PaintIt (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
							
						}
						detected = true;
						break;
					}
				}
			}else if(Utility.getTouched_Phase2D(0)==TouchPhase.Ended || Utility.getTouched_Phase2D(0)==TouchPhase.Canceled)
			{
				// Resetting started stops the next drag from being joined to the end of this
				// stroke.
				if(detected)
				{
					started = false;
					detected = false;
				}
			}
			
		} else {
			// With no touch, detected is cleared so the next touch is hit-tested again.
			detected=false;
		}
	}
	
	
	//calls the respective action for transition
	private void PaintIt(Vector2 touchPos)
	{
		switch (action) {
		// DISAPPEAR is delegated to EatIt, whose DISAPPEAR branch sets the alpha.
		case ACTION.DISAPPEAR:
			EatIt (touchPos);
			break;
		case ACTION.APPEAR:

			// APPEAR branch: clip the brush-sized rectangle around the touch to the texture and
			// stamp colours into it.
			Vector2 newTouchPosition = new Vector2 (touchPos.x - rectPositionMin.x, touchPos.y - rectPositionMin.y);
			Vector2 calLeft = new Vector2 (AppController.getRWidth(newTouchPosition.x) - brushTexture.width / 2, AppController.getRHeight(newTouchPosition.y) - brushTexture.height / 2);
			Vector2 calRight = new Vector2 (AppController.getRWidth(newTouchPosition.x) + brushTexture.width / 2, AppController.getRHeight(newTouchPosition.y) + brushTexture.height / 2);

			int x = Mathf.RoundToInt (calLeft.x);
			int y = Mathf.RoundToInt (calLeft.y);

			int xRight = x + brushTexture.width;
			int yRight = y + brushTexture.height;

			// Acts as max(x, 0): x = -3 gives startX = 0.
			int startX = Mathf.Clamp (x, 0, x);
			int startY = Mathf.Clamp (y, 0, y);

			// Acts as min(xRight, texture width).
			int lastX = Mathf.Clamp (xRight, xRight, originalSpriteTexture.width);
			int lastY = Mathf.Clamp (yRight, yRight, originalSpriteTexture.height);
			// Offset into the brush when the left or bottom edge is clipped; x = -3 gives
			// xBrushBegin = 3.
			int xBrushBegin = startX - x;
			int yBrushBegin = startY - y;

			int width = lastX - startX;
			int height = lastY - startY;

			Color[] nextColors = new Color[width*height];
			// Without isColor, source pixels are taken with alpha zeroed; with isColor, the
			// default clear entries become colorValue[0].
			if(!isColor){
				nextColors= originalSpriteTexture.GetPixels (startX, startY, width, height);
				for(int a=0;a<nextColors.Length;a++)
				{
					nextColors[a].a = 0;
				}
			}else{
				for(int a=0;a<nextColors.Length;a++)
				{
					if(nextColors[a]!=Color.black)
						nextColors[a] = colorValue[0];
					
				}
			}

			Color[] originalColors = maskedSpriteTexture.GetPixels (startX, startY, width, height);
			Color[] brushColors = brushTexture.GetPixels (xBrushBegin, yBrushBegin, width, height);
			Color[] nugColors = nugTexture.GetPixels (startX, startY, width, height);

			// Each pixel that is not exactly white takes the selected palette colour, and wherever
			// the brush is transparent the existing masked pixel is kept.
			for (int i=0;i<nextColors.Length;i++)
			{
				if(nextColors[i]!=Color.white)
					nextColors[i] = colorValue[AppController.paintColorSelected];
				if(brushColors[i].a==0)
				{
					nextColors[i] = originalColors[i];
				}
			}
			
			maskedSpriteTexture.SetPixels(startX, startY, width, height, nextColors);

			maskedSpriteTexture.Apply ();
			break;
		default:
			
			break;
		}
		
	}
	
	
	//calls the respective action
	private void EatIt (Vector2 touchPos){
		
		switch (action) {
		case ACTION.APPEAR:

			// APPEAR branch: restores source pixels under the brush, or uses maskColor when
			// isMaskColor is set.
			Vector2 res = new Vector2 (touchPos.x - rectPositionMin.x, touchPos.y - rectPositionMin.y);
			for (int x = 0; x < brushTexture.width; x++) {
				for (int y = 0; y < brushTexture.height; y++) {
					Vector2 pixelPos1 = new Vector2 (AppController.getRWidth (res.x) - brushTexture.width / 2 + x, AppController.getRHeight (res.y) - brushTexture.height / 2 + y);
					// The bounds checks use > 0, so row and column 0 are never written, and
					// CeilToInt rounds fractional positions up.
					if (brushTextureColor [x, y].a == 1.0f)
						if (pixelPos1.x < maskedSpriteTexture.width && pixelPos1.x > 0)
							if (pixelPos1.y < maskedSpriteTexture.height && pixelPos1.y > 0) {
								if (!isMaskColor) {
									colorPixel = originalSpriteTexture.GetPixel (Mathf.CeilToInt (pixelPos1.x), Mathf.CeilToInt (pixelPos1.y));
									maskCOlor = maskedSpriteTexture.GetPixel (Mathf.CeilToInt (pixelPos1.x), Mathf.CeilToInt (pixelPos1.y));
								} else {
									colorPixel = maskColor;
								}
								maskedSpriteTexture.SetPixel (Mathf.CeilToInt (pixelPos1.x), Mathf.CeilToInt (pixelPos1.y), colorPixel);
							}

				}
				
			}
			maskedSpriteTexture.Apply ();



			break;
		case ACTION.DISAPPEAR:


			

			Vector2 res1 = new Vector2 (touchPos.x - rectPositionMin.x, touchPos.y - rectPositionMin.y);
			for (int x = 0; x < brushTexture.width; x++) {
				for (int y = 0; y < brushTexture.height; y++) {
					Vector2 pixelPos1 = new Vector2 (AppController.getRWidth (res1.x) - brushTexture.width / 2 + x, AppController.getRHeight (res1.y) - brushTexture.height / 2 + y);
					if (brushTexture.GetPixel (x, y).a == 1.0f)
						if (pixelPos1.x < maskedSpriteTexture.width && pixelPos1.x > 0)
							if (pixelPos1.y < maskedSpriteTexture.height && pixelPos1.y > 0) {
								if (!isMaskColor) {
									colorPixel = maskedSpriteTexture.GetPixel (Mathf.CeilToInt (pixelPos1.x), Mathf.CeilToInt (pixelPos1.y));
								} else {
									colorPixel = maskColor; 
								}
								// Only changed pixels are written; Apply runs once after the whole
								// brush.
								if (colorPixel.a != newAlphaVelue) {
									colorPixel.a = newAlphaVelue;
									maskedSpriteTexture.SetPixel (Mathf.CeilToInt (pixelPos1.x), Mathf.CeilToInt (pixelPos1.y), colorPixel);
								}


							}
				
				}
				
			}
			maskedSpriteTexture.Apply ();

			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Re-reads the renderer's current sprite texture, which after Awake is the masked copy unless
	/// the sprite has since been replaced; the copy itself is not rebuilt.
	/// </summary>
	public void changeTexture()
	{
		nugTexture = GetComponent<SpriteRenderer>().sprite.texture;
		Debug.Log (nugTexture.name);
		originalSpriteTexture = GetComponent<SpriteRenderer>().sprite.texture;
	}
}
