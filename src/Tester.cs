/*
 * Lets one 2D object be dragged with one finger and pinch-scaled with two. Touching the object
 * with either of two fingers sets detected2, which blocks dragging and turns on
 * checkForMultiTouch. Lifting either finger clears that mode. Each pinch frame changes the scale
 * by a fixed step, kept between MIN_SCALE and MAXSCALE. Zooming out also pulls the object back
 * toward its starting position.
 */
using UnityEngine;
using ChartboostSDK;
using UnityEngine.UI;

public class Tester: MonoBehaviour {

	private static Vector3 prevPos = Vector3.zero;
	public float colodX;
	public float colodY;
	/// <summary>
	/// The fixed step applied to both scale axes on each pinch frame, however far the fingers
	/// actually moved.
	/// </summary>
	float scale_factor = 0.08F;
	bool detected=false;
	bool detected2 = false;

	public float MAXSCALE = 7.0f;
	public float MIN_SCALE=1.0f;
	Vector2 offset;
	private Vector2 prevDist = Vector2.zero;
	private Vector2 curDist = Vector2.zero;
	private Vector2 midPoint = Vector2.zero;

	bool isMousePressed=false;
	Vector2 ScreenSize;
	Vector3 originalPos;

	[HideInInspector]
	public bool isdone=false;
	void Awake(){
		imDoingSomething = false;

		ScreenSize = Camera.main.ScreenToWorldPoint (new Vector2 (Screen.width, Screen.height));
		isMousePressed = false;
	}
	// Use this for initialization
	void Start () {

		// The anchor that zooming out draws the object back toward.
		originalPos = transform.localPosition;
		isStone=false;
		issticker=false;
	}

	bool imDoingSomething;
	public static bool isStone;
	public static bool issticker;
	public static bool isStickerMatched;
	public static bool isStoneMatched;
	float tim;
	public Color[] multiColor;
	int colorCount;
	// Update is called once per frame
	void Update () {

		// detected stays true from the frame the object is touched until that touch ends, so a
		// drag keeps going even when the finger slides off the collider.
		if(Input.touchCount==1 && !detected2){
				
				if(Utility.isClicked_2D(GetComponent<Collider2D>())){
					// Storing object minus touch and adding it back on later frames keeps the
					// grabbed point under the finger instead of snapping the object's centre to
					// it.
					offset=new Vector2(gameObject.transform.localPosition.x-Utility.getPositionVector2().x,
					                   gameObject.transform.localPosition.y-Utility.getPositionVector2().y);
					detected=true;
					
				}
				if(detected){
					// Example: a touch at x 6 with an offset of 0 is clamped to 4.99; y is limited
					// to the range -6.67 to 7.48.
					transform.position=new Vector3(Mathf.Clamp(offset.x+Utility.getPositionVector2().x,-4.99f,4.99f),
					                               Mathf.Clamp(offset.y+Utility.getPositionVector2().y,-6.67f,7.48f),
					                               transform.position.z);
					
				}
				if(Utility.getTouched_Phase2D(0)==TouchPhase.Ended && detected){
					detected=false;
					detected2 = false;
					
				}
			}
			
			
		
		if(Input.touchCount>1){
			
			Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector3 wp2 = Camera.main.ScreenToWorldPoint(Input.GetTouch(1).position);
			Vector2 touchPos = new Vector2(wp.x, wp.y);
			Vector2 touchPos2= new Vector2(wp2.x,wp2.y);
			// Either finger on the collider is enough to start pinch mode and cancel any drag.
			if(GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPos) || GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPos2)){
				detected2 = true;
				detected=false;
			}

			if(Utility.getTouched_Phase2D(1)==TouchPhase.Ended){
				detected2=false;
				detected=false;
			}
			if(Utility.getTouched_Phase2D(0)==TouchPhase.Ended){
				detected2=false;
				detected=false;
			}


		}
		if(detected2){
		checkForMultiTouch();		
		}
	}
	
	void checkForMultiTouch(){
		
		if (Input.touchCount == 2) {
			
			
			// A step happens only when both fingers move in the same frame.
			if(Input.GetTouch(0).phase==TouchPhase.Moved){
				
				
				if(Input.GetTouch(1).phase==TouchPhase.Moved){
					midPoint =new Vector2((Input.GetTouch(0).position.x + Input.GetTouch(1).position.x)/2.0f,
					                      (Input.GetTouch(0).position.y + Input.GetTouch(1).position.y)/2.0f);
					midPoint= Camera.main.ScreenToWorldPoint(midPoint);
					// get the current and previous finger distance
					curDist = (Input.GetTouch(0).position - Input.GetTouch(1).position); // current distance between finger touches
					// The previous finger distance is rebuilt by subtracting each touch's
					// deltaPosition. A positive touchDelta means the fingers moved apart.
					prevDist = ((Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition) - (Input.GetTouch(1).position - Input.GetTouch(1).deltaPosition)); // difference in previous locations using delta positions
					float touchDelta = curDist.magnitude - prevDist.magnitude;
					if (touchDelta>0){
						if(transform.localScale.x<MAXSCALE && transform.localScale.y<MAXSCALE)
						{
							Vector3 v=new Vector3(transform.localScale.x+scale_factor,transform.localScale.y+scale_factor,1);
							// Example: a scale of 6.95 plus 0.08 gives 7.03, which is capped at a
							// MAXSCALE of 7.
							v.x=(v.x>MAXSCALE)?MAXSCALE:v.x;
							v.y=(v.y>MAXSCALE)?MAXSCALE:v.y;
							scaleFromPosition(v,midPoint);
						}
						
					}else if(touchDelta<0){
						if(transform.localScale.x>MIN_SCALE && transform.localScale.y>MIN_SCALE)
						{
							// Example: a scale of 1.05 minus 0.08 gives 0.97, which is raised to a
							// MIN_SCALE of 1.0.
							Vector3 v=new Vector3(transform.localScale.x+(scale_factor)*-1.0F,transform.localScale.y+(scale_factor)*-1.0F,1);
							v.x=(v.x<MIN_SCALE)?MIN_SCALE:v.x;
							v.y=(v.y<MIN_SCALE)?MIN_SCALE:v.y;
							scaleFromPosition(v,midPoint);
							
							if (midPoint.x < 0.0f)
							{
								midPoint = midPoint *-1.0f;
							}
							// Mathf.Lerp clamps its factor to between 0 and 1, and both axes use
							// the midpoint's x made non-negative above. A midpoint with an x of 1
							// or more sends the object straight to originalPos; an x near 0 hardly
							// moves it.
							transform.localPosition=new Vector3(Mathf.Lerp (transform.localPosition.x,originalPos.x,midPoint.x),
							                                    Mathf.Lerp(transform.localPosition.y,originalPos.y,midPoint.x),
							                                    transform.localPosition.z);
						}
						
						
					}
				}
			}
		}
		
	}
	
	
	/// <summary>
	/// Only assigns the scale. The object scales about its own pivot, and fromPos does not affect
	/// the result.
	/// </summary>
	void scaleFromPosition(Vector3 scale, Vector3 fromPos){
		transform.localScale=scale;
	}
	
}
