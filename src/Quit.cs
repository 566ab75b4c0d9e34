using UnityEngine;

public class Quit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Utility.isClicked_2D(this.gameObject.GetComponent<Collider2D>()))
        {
            Debug.Log("dk");
            // Application.Quit has no effect in the Unity editor.
            Application.Quit();
        }
	}
}
