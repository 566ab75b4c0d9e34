using UnityEngine;

public class exitDialoge : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Utility.isClicked_2D(GetComponent<Collider2D>()))
        {
            // Hides the parent, the dialog holding this close button.
            transform.parent.gameObject.SetActive(false);
        }
	}
}
