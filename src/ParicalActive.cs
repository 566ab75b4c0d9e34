/*
 * Hides its object once 0.4 seconds have passed since it was last enabled.
 */
using UnityEngine;

public class ParicalActive : MonoBehaviour {
	float timer;
	void OnEnable () {
		timer = 0;
	}
	void Start () {
	
	}


	void Update () {
		timer +=Time.deltaTime;
		if (timer > 0.4f)
		{
			this.gameObject.SetActive(false);
		}
	}
}
