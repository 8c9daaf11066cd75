/*
 * Plays shared sound effects. The first instance registers itself as the static instance, and each
 * method plays its clip once on this object's AudioSource.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public static SoundManager instance = null;
	public AudioClip buttonClick;
	public AudioClip dyingEffect;
	public AudioClip gemPickupEffect;
	// Use this for initialization
	void Awake () {
		if(instance == null) {
			instance = this;
		}
	}
	// Update is called once per frame
	void Update () {	
	}
	public void playButtonClick () {
		// PlayOneShot lets clips overlap without stopping one already playing.
		audio.PlayOneShot(buttonClick);
	}
	public void playDyingEffect () {
		audio.PlayOneShot(dyingEffect);
	}
	public void playGemPickupEffect () {
		audio.PlayOneShot(gemPickupEffect);
	}
}
