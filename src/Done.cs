using UnityEngine;

public class Done : MonoBehaviour {
	public GameObject[] fals;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Utility.isClicked_2D(GetComponent<Collider2D>())){
			fals[0].SetActive(true);
			
			Hide();
		}
	}
	/// <summary>
	/// Starts at 1 so fals[0], just shown, stays active.
	/// </summary>
	void Hide(){
		for(int i=1;i<fals.Length;i++){
			
			fals[i].SetActive(false);
		}
		
	}
}
