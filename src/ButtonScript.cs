/*
 * Gives touch feedback on a UI Image: gray with a click sound on press or entry, white on release
 * or exit. Start must run before any handler.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonScript : MonoBehaviour {

	Image image;

	void Start () 
	{
		image = GetComponent<Image>();
	}

	public void OnTouchDown () 
	{
		image.color = Color.gray;
		audio.PlayOneShot(audio.clip);
	}

	public void OnTouchUp ()
	{
		image.color = Color.white;
	}

	public void OnTouchEnter ()
	{
		image.color = Color.gray;
		audio.PlayOneShot(audio.clip);
	}

	public void OnTouchExit ()
	{
		image.color = Color.white;
	}
}
