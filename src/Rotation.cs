/*
 * On awake, sets the other object's sprite to the design saved in AppController. It counts each
 * trigger entry by an object tagged me and shows the count as text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rotation : MonoBehaviour {
	public Text totalCircle;
	int tc;
	public GameObject other;
	bool detected;
	bool running;
	Vector2 offset;
	Vector3 initialPosition;

	void Awake()
	{
		other.GetComponent<SpriteRenderer>().sprite=AppController.saveDesignLoad;
	}
	void Start () {
	}
	
	void Update ()
	{
		
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.tag == "me") {
			tc++;
			totalCircle.text ="Total Circle : " +tc.ToString();
		}
	}
}
