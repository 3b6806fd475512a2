/*
 * Plays its attached AudioSource on start and destroys its own game object once playback has
 * stopped.
 */
using UnityEngine;

public class ButtonAudio : MonoBehaviour {
	
	
	void Start () {
		audio.Play();
	}
	
	void Update () {
		if(!audio.isPlaying){
			DestroyObject(gameObject);
		}
	}
}
