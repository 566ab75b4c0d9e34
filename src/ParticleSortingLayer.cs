/*
 * On start, draws the particle system's renderer on the fg layer at order 8.
 */
using UnityEngine;

public class ParticleSortingLayer : MonoBehaviour {

	void Start () {
		GetComponent<ParticleSystem> ().GetComponent<Renderer>().sortingLayerName="fg";
		GetComponent<ParticleSystem> ().GetComponent<Renderer>().sortingOrder =8;
	}
}
