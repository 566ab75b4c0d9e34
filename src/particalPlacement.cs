/*
 * Each enable either moves the object to a random point in a fixed box or, for objects that are
 * not santa and keep their place, plays their sound when AppController allows it.
 */
using UnityEngine;

public class particalPlacement : MonoBehaviour {
	public bool notPlacement =false;
	public bool santa=false;

	void OnEnable () {
		if (notPlacement == false) {
			this.transform.position =new Vector3(
					Random.Range (-3.61f, 3.57f),
					Random.Range (-2.98f, 5.52f),
					0);
		}else if(!santa)
		{
			if (AppController.isSound) {
				this.GetComponent<AudioSource>().Play();						
			}
		}



	}
	void Start () {
	
	}


	void Update () {
	
	}
	void falseMe()
	{
		this.gameObject.SetActive (false);
		// Hides the object, then schedules TrueMe to show it again after 4 seconds.
		Invoke ("TrueMe", 4f);
	}
	void TrueMe()
	{
		this.gameObject.SetActive (true);
	}
}
