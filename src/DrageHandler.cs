/*
 * Turns a swipe into spin speed for a circle. Drag start and the latest drag point are taken in
 * world space. Ending a drag folds the swipe into a signed speed, and Update then rotates the
 * circle each frame while that speed decays toward zero, showing its size as text.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class DrageHandler : MonoBehaviour ,IBeginDragHandler, IDragHandler , IEndDragHandler
{
	public Text totalCircle;
	int tc;
	public GameObject circle;
	public GameObject hand;
	Vector2  end;
	Vector2 start;
	Vector2 currentSwipe;
	bool running;
	float timer;
	int totalPlay=1;
	void Start ()
	{

	}
	
	public void OnBeginDrag (PointerEventData eventData)
	{
		hand.SetActive (false);
		start = Camera.main.ScreenToWorldPoint( eventData.position );
	}
	public void OnDrag(PointerEventData data)
	{
		
		end = Camera.main.ScreenToWorldPoint (data.position);
	}
	public void OnEndDrag (PointerEventData eventData)
	{
		// Lets Update begin rotating and decaying from the speed that signCheck sets next.
		running = true;
		totalPlay++;
		signCheck ();
		
	}
	
	void Update ()
	{
		// Each frame speed moves 0.08 toward zero; running stops once it has crossed zero, and
		// that frame still rotates by the overshoot.
		if (positive) {
			if (running) {
				timer += Time.deltaTime;
				if (speed < 0) {
					running = false;
				} 
				speed -= 0.08f;
				totalCircle.text = "Speed : " + Mathf.Ceil (speed).ToString () + "km/h";
				circle.transform.Rotate (0, 0, speed);
			}
		} else {
			if (running) {
				timer += Time.deltaTime;
				if (speed > 0) {
					running = false;
				}
				speed += 0.08f;
				// Speed is negative in this branch, so it is negated to show a positive value.
				totalCircle.text = "Speed : " + Mathf.Ceil (-1 * speed).ToString () + "km/h"; 
				circle.transform.Rotate (0, 0, speed);
			}
		}
	}
	float speed;
	bool positive;
	void signCheck ()
	{
		
		currentSwipe = new Vector2 (end.x - start.x, end.y - start.y);
		
		currentSwipe.Normalize ();
		
		if (currentSwipe.x > 0) {
			
			// Adds the normalized x share times twice the end x; for example, a flat swipe ending
			// at x=1.5 adds 3. The sum is then forced non-negative.
			speed = speed + currentSwipe.x * 2 * end.x;
			if (speed < 0) {
				speed = -speed;
			}
			positive = true;  
		}
		// A left swipe turns the stored speed negative before adding to it, and keeps the sum
		// at or below zero.
		if (currentSwipe.x < 0) {
			if (speed > 0) {
				speed = -speed; 
			}
			speed = speed - currentSwipe.x * 2 * end.x;
			if (speed > 0) {
				speed = -speed;
			}
			positive = false;
		}
	}
	
}
