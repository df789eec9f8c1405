/*
 * Plays piano notes on a press and can autoplay the selected song, using GameController for song
 * data and settings. Each note loads a clip from a Resources folder picked by PianoType and plays
 * it on this object's single AudioSource. A matching Off_ overlay object is shown for 0.2 s and
 * two mixer animators run until 1.2 s after the last note. Autoplay always starts from the first
 * tone and cannot be paused; without a selected song it spawns a select-message prefab.
 */
using UnityEngine;
using System.Collections;

public class PianoPlayerOld : MonoBehaviour
{
	public GameObject objSelectMessage;
	public string pianoTone = "C4";
	public bool autoPlay;
	public GUIText songText;
	
	public GameObject mixerLeft;
	public GameObject mixerRight;
	
	public GameObject Off_C4;
	public GameObject Off_D4;
	public GameObject Off_E4;
	public GameObject Off_F4;
	public GameObject Off_G4;
	public GameObject Off_A4;
	public GameObject Off_B4;
	public GameObject Off_C5;
	
	private Animator animLeft;
	private Animator animRight;
	private GameController gameController;

	private void Awake()
	{
		GameObject controller = GameObject.FindWithTag("GameController");
		if (controller != null)
		{
			gameController = controller.GetComponent<GameController>();
		}
		else
		{
			gameController = new GameController();
		}
	}

	// Use this for initialization
	void Start ()
	{
		animLeft = mixerLeft.GetComponent<Animator>();
		animRight = mixerRight.GetComponent<Animator>();
		
		gameController.IsAutoPlay = false;
	}
	
	/// <summary>
	/// Acts only while no autoplay is running; the message prefab is spawned only when
	/// GameController reports no message already running.
	/// </summary>
	void XXX_OnMouseDown()
	{
		if (gameController.IsAutoPlay == false)
		{
			if (autoPlay == true)
			{
				if (gameController.ActiveSongID == 0)
				{
					if (gameController.IsMessageRunning == false)
					{
						Instantiate(objSelectMessage, objSelectMessage.transform.position, objSelectMessage.transform.rotation);
					}
				}
				else
				{
					StartCoroutine(AutoPlaySong());
				}
			}
			else
			{
				if (gameController.ActiveSongID != 0)
				{
					// The lyric is chosen from the current position before PlayTone advances it.
					DisplaySongText();
				}
				PlayTone(pianoTone);
			}
		}
	}
	
	IEnumerator AutoPlaySong()
	{
		gameController.IsAutoPlay = true;
		// Resets the shared position so every autoplay run starts at the song's first tone.
		gameController.ActiveTone = 0;
		string[] arrPlaylist = gameController.getSongTone();
		string[] arrSongText = gameController.getSongText();
		float[] arrToneLength = gameController.getToneLength();
		
		float fixedLength = 0.5f;
		
		for (int i = 0; i < arrPlaylist.Length; i++)
		{
			PlayTone(arrPlaylist[i]);

			// Lyrics appear only with one entry per tone; an empty entry keeps the previous line
			// shown.
			if (arrPlaylist.Length == arrSongText.Length)
			{
				if (arrSongText[i] != string.Empty)
				{
					songText.text = arrSongText[i];
				}
			}
			else
			{
				songText.text = string.Empty;
			}
			
			float toneLength;
			if (arrPlaylist.Length == arrToneLength.Length)
			{
				// Lengths count half seconds: 3 gives a 1.5 s wait, and a mismatched table falls
				// back to 0.5 s per tone.
				toneLength = arrToneLength[i] * fixedLength;
			}
			else
			{
				toneLength = fixedLength;
			}
			
			yield return new WaitForSeconds(toneLength);
		}
		
		// With no pause check, the loop always runs to the end before the lyric and flag are
		// cleared.
		songText.text = string.Empty;
		gameController.IsAutoPlay = false;
	}

	void DisplaySongText()
	{
		string[] arrSongText = gameController.getSongText();
		int i = gameController.ActiveTone;

		// As in autoplay, lyrics are shown only when they match the tones one to one.
		if (arrSongText.Length != gameController.getSongTone().Length)
		{
			songText.text = string.Empty;
			return;
		}

		// Walks back to the nearest nonempty lyric, stopping at index 0; with "Hi", "", "" and
		// ActiveTone 2 it shows "Hi".
		while(i > 0)
		{
			if(arrSongText[i] != string.Empty)
			{
				break;
			}
			i--;
		}
		
		songText.text = arrSongText[i];
	}

	void PlayTone (string p_strTone)
	{
		string strNextTone = gameController.getNextTone(p_strTone);
		
		if (strNextTone == string.Empty)
		{
			return;
		}

		
		string strPath = string.Empty;
		// Any PianoType besides the seven names listed falls back to the Piano folder; "Dog" with
		// tone E4 loads Sounds/Dog/E4.
		switch (gameController.PianoType)
		{
		case "Cat":
			strPath = "Sounds/Cat/" + strNextTone;
			break;
		case "Chicken":
			strPath = "Sounds/Chicken/" + strNextTone;
			break;
		case "Cow":
			strPath = "Sounds/Cow/" + strNextTone;
			break;
		case "Dog":
			strPath = "Sounds/Dog/" + strNextTone;
			break;
		case "Duck":
			strPath = "Sounds/Duck/" + strNextTone;
			break;
		case "Horse":
			strPath = "Sounds/Horse/" + strNextTone;
			break;
		case "Sheep":
			strPath = "Sounds/Sheep/" + strNextTone;
			break;
		default:
			strPath = "Sounds/Piano/" + strNextTone;
			break;
		}
		
		PlaySoundFile(strPath);
		StartCoroutine(PianoAnimator(strNextTone));
	}

	IEnumerator PianoAnimator (string p_strTone)
	{
		// Tones outside C4 to C5 get no overlay but still start the mixer animation.
		switch (p_strTone)
		{
		case "C4":
			Off_C4.SetActive(true);
			break;
		case "D4":
			Off_D4.SetActive(true);
			break;
		case "E4":
			Off_E4.SetActive(true);
			break;
		case "F4":
			Off_F4.SetActive(true);
			break;
		case "G4":
			Off_G4.SetActive(true);
			break;
		case "A4":
			Off_A4.SetActive(true);
			break;
		case "B4":
			Off_B4.SetActive(true);
			break;
		case "C5":
			Off_C5.SetActive(true);
			break;
		}
		
		gameController.addAnimCount();
		int animCount = gameController.getAnimCount();
		
		animLeft.SetBool("On", true);
		animRight.SetBool("On", true);


		yield return new WaitForSeconds(0.2f);
		switch (p_strTone)
		{
		case "C4":
			Off_C4.SetActive(false);
			break;
		case "D4":
			Off_D4.SetActive(false);
			break;
		case "E4":
			Off_E4.SetActive(false);
			break;
		case "F4":
			Off_F4.SetActive(false);
			break;
		case "G4":
			Off_G4.SetActive(false);
			break;
		case "A4":
			Off_A4.SetActive(false);
			break;
		case "B4":
			Off_B4.SetActive(false);
			break;
		case "C5":
			Off_C5.SetActive(false);
			break;
		}
		
		yield return new WaitForSeconds(1f);
		
		int animCount2 = gameController.getAnimCount();

		// An unchanged count means no other note changed it during the waits, so only then are the
		// mixers switched off.
		if (animCount == animCount2)
		{
			gameController.resetAnimCount();
			animLeft.SetBool("On", false);
			animRight.SetBool("On", false);
		}
	}

	public void PlaySoundFile (string p_strFilePath)
	{
		// Each note replaces the clip on this one AudioSource and restarts it, so a new note cuts
		// off the previous one.
		AudioClip sound = (AudioClip)Resources.Load(p_strFilePath, typeof(AudioClip));
		
		audio.clip = sound;
		audio.Play();
	}
}
