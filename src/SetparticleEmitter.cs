/*
 * On start, applies the sorting layer name and order set in the inspector to the renderer beside
 * this particle emitter.
 */
using UnityEngine;

public class SetparticleEmitter : MonoBehaviour {
	public string sortingLayerName;
	public int sortOrder;
	void Start () {
		GetComponent<ParticleEmitter> ().GetComponent<Renderer>().sortingLayerName=sortingLayerName;
		GetComponent<ParticleEmitter> ().GetComponent<Renderer>().sortingOrder =sortOrder;
	}
}
