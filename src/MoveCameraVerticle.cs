/*
 * Pans the camera horizontally by dragging, clamped between left and right and ignored while a
 * dialog is open.
 */
using UnityEngine;

public class MoveCameraVerticle : MonoBehaviour {
	
	public float panSpeed = 1f;
	public float top;
	public float bottom;
	public float left;
	public float right;
	
	
	private Vector3 mouseOrigin;
	private bool isPanning;
	public void changeAxis()
	{
		
	}
	
	void Start()
	{
		changeAxis ();
	}
	
	void Update () 
	{

		if (Utility.isTouchedDown() && !AppController._isDialog) 
		{
			mouseOrigin =  Utility.getPositionVector3 (0);
			isPanning = true; 
		}
		
		
		
		
		if(!Utility.isTouched())
			isPanning=false;
		
		
		if(isPanning)
		{
			// The offset is measured from the touch-down position, not the previous frame, so a
			// finger held away from that point keeps the camera moving.
			Vector3 pos = Camera.main.ScreenToViewportPoint(Utility.getPositionVector3(1) - mouseOrigin);
			
			Vector3 move;
			move = new Vector3();
			if(transform.position.x>=left)
			{
				if(transform.position.x<=right)
				{ 
				move = -new Vector3(pos.x * panSpeed,0,0);
				if(transform.position.x + move.x > right)
				{
					// The move is clamped so the position never passes right or left.
					move.x=right-transform.position.x;
				}
				if(transform.position.x + move.x < left)
				{
					move.x=left-transform.position.x;
				}
				
				
				transform.Translate(move, Space.Self);
				
				}
			}
			
		}
	}
}
