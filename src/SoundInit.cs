/*
 * Starts looping background music once for the app. The first Awake that sees isMusic true adds a
 * persisting AudioSource and sets the static AudioBegin, so later instances, including those in
 * reloaded scenes, start no second track.
 */
using UnityEngine;

public class SoundInit : MonoBehaviour {
    public AudioClip SoundClip;
    private AudioSource SoundSource;
    public static bool AudioBegin = false;
    void Awake()
    {
        if (AppController.isMusic)
        {

            if (!AudioBegin)
            {
                DontDestroyOnLoad(gameObject);
                SoundSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
                SoundSource.loop = true;
                SoundSource.clip = SoundClip;
                SoundSource.volume = 0.504f;
                SoundSource.Play();
                AudioBegin = true;
            }
        }
    }
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
