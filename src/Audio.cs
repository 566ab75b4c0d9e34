using UnityEngine;

public class Audio : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void Awake()
	{
		// GameObject.Find sees only active objects, so an inactive GamePlayM survives this check.
		GameObject obj = GameObject.Find ("GamePlayM");
		if (obj) {
			SoundInit.AudioBegin=false;
			Destroy (obj);
		}
	}
}
