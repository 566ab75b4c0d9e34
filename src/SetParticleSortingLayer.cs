/*
 * Applies the sorting layer name and order set in the inspector to this object's renderer once, at
 * Start.
 */
using UnityEngine;

public class SetParticleSortingLayer : MonoBehaviour {
	public string sortingLayerName;
	public int sortOrder;
	// Use this for initialization
	void Start () {
		gameObject.GetComponent<Renderer>().sortingLayerName = sortingLayerName;
		GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = sortOrder;
	}

}
