/*
 * Drives the on-screen keys, which are children of the piano object, each with its own AudioSource
 * and Image. It can give every key one recorded clip at rising pitch, reload per-key clips for an
 * instrument type, play a key by child name, tint a key while pressed, and show or hide a key's
 * Circle child.
 */
using UnityEngine;
using UnityEngine.UI;

public class PianoController : MonoBehaviour
{
	public GameObject piano;
	
	private Image image;

	/// <summary>
	/// Every key gets the same clip and only the pitch differs, rising by 0.2 in child order: the
	/// first key plays at 0.6, the second at 0.8, the fifth at 1.4.
	/// </summary>
	public void setPianoAudio (AudioClip p_audioClip)
	{
		float pitch = 0.6f;
		AudioSource[] arrAudios = piano.GetComponentsInChildren<AudioSource>();

		foreach (AudioSource audio in arrAudios)
		{
			audio.clip = p_audioClip;
			audio.pitch = pitch;
			pitch += 0.2f;
		}
	}

	public void switchPianoType (string strPianoType)
	{
		string strBasicSoundPath = "Sounds/" + strPianoType + "/";
		AudioClip sound;
				
		AudioSource[] arrAudios = piano.GetComponentsInChildren<AudioSource>();
		
		foreach (AudioSource audio in arrAudios)
		{
			// Clips load from Resources at Sounds/type/key name, so key objects must be named
			// after their clip files; a key named C4 with type Cat loads Sounds/Cat/C4. Pitch goes
			// back to 1 to undo setPianoAudio.
			sound = (AudioClip)Resources.Load(strBasicSoundPath + audio.gameObject.name, typeof(AudioClip));
			audio.clip = sound;
			audio.pitch = 1;
		}
	}

	public void PlayTone (string p_strTone)
	{
		Transform ChildButton = piano.transform.FindChild(p_strTone);
		if (ChildButton != null)
		{
			ChildButton.gameObject.audio.PlayOneShot(ChildButton.gameObject.audio.clip);
		}
	}

	public void TouchButton (string p_strTone, bool isTouchDown, string strInstrument)
	{
		Transform ChildButton = piano.transform.FindChild(p_strTone);
		if (ChildButton == null)
		{
			return;
		}

		image = ChildButton.gameObject.GetComponent<Image>();
		float alpha = 1;

		// Guitar keys are drawn at alpha 0.6; all other instruments are opaque.
		if (strInstrument == "Guitar")
		{
			alpha = 0.6f;
		}
		
		if (isTouchDown)
		{
			image.color = new Color(Color.gray.r, Color.gray.g, Color.gray.b, alpha);
		}
		else
		{
			image.color = new Color(Color.white.r, Color.white.g, Color.white.b, alpha);
		}
	}

	public void SetCircle (string p_strTone, bool isActive)
	{
		Transform ChildButton = piano.transform.FindChild(p_strTone);
		// The tone must name an existing key child; only the Circle lookup is checked.
		Transform ChildCircle = ChildButton.FindChild("Circle");
		if (ChildCircle != null)
		{
			ChildCircle.gameObject.SetActive(isActive);
		}
	}
}
