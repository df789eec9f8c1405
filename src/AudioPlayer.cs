/*
 * Plays the object's attached AudioSource when its collider is clicked.
 */
using UnityEngine;

public class AudioPlayer : MonoBehaviour {
	
	void  OnMouseDown () {
		
		audio.Play();
		
	}
}
