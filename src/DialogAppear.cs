using UnityEngine;

public class DialogAppear : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// A dialog counts as open exactly while this object is enabled.
	/// </summary>
	void OnEnable () {
		AppController._isDialog = true;
	}
	
	
	void OnDisable()
	{
		AppController._isDialog = false;
	}
}
