/*
 * Serves both piano keys and the autoplay button, chosen by the autoPlay flag, and plays the
 * current song held in GameController. A key passes its tone through getNextTone, updates the
 * lyric line and moves the marker circle to the song's next tone. The autoplay button opens a
 * playlist scene when no song is chosen; otherwise it starts a coroutine that steps through the
 * song's tones with timed waits, and a second press pauses it. Each played tone tints the key and
 * switches on two mixer animators through PianoAnimator.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PianoPlayer : MonoBehaviour
{
	public string pianoTone = "C4";
	public bool autoPlay;
	public Text songText;
	
	public GameObject mixerLeft;
	public GameObject mixerRight;
	
	private GameController gameController;
	private PianoController pianoController;
	private string strActiveTone;
	private Animator animLeft;
	private Animator animRight;
	
	private string strInstrument;

	private void Awake()
	{
		GameObject objGameController = GameObject.FindWithTag("GameController");
		if (objGameController != null)
		{
			gameController = objGameController.GetComponent<GameController>();
			pianoController = objGameController.GetComponent<PianoController>();
		}
		else
		{
			gameController = new GameController();
			pianoController = new PianoController();
		}
	}

	// Use this for initialization
	void Start ()
	{
		// Starts as the key's own tone, so OnTouchExit has a key to release before any note plays.
		strActiveTone = pianoTone;
		gameController.IsAutoPlay = false;
		
		animLeft = mixerLeft.GetComponent<Animator>();
		animRight = mixerRight.GetComponent<Animator>();

		strInstrument = gameController.Instrument;
	}

	public void OnTouchDown()
	{
	}
	
	public void OnTouchUp()
	{
	}

	/// <summary>
	/// Notes are played on touch enter; touch down and up do nothing.
	/// </summary>
	public void OnTouchEnter()
	{
		Button_Autoplay_Click();
	}

	public void OnTouchExit()
	{
		pianoController.TouchButton(strActiveTone, false, strInstrument);
	}

	private void SetAutoplayButton (bool isAutoplay)
	{
		Image image = gameObject.GetComponent<Image>();
		if (isAutoplay)
		{
			image.sprite = gameController.LoadSprite("Pictures/Menu/btnPlay");
		}
		else
		{
			image.sprite = gameController.LoadSprite("Pictures/Menu/btnPause");
		}
	}

	public void Button_Autoplay_Click()
	{
		// While autoplay runs, keys do nothing and only the autoplay button reacts, by requesting
		// a pause.
		if (gameController.IsAutoPlay == false)
		{
			if (autoPlay == true)
			{
				if (gameController.ActiveSongID == 0)
				{
					if (gameController.Language == "en")
					{
						Application.LoadLevel("PlaylistScene");
					}
					else
					{
						Application.LoadLevel("Playlist2Scene");
					}
				}
				else
				{
					if (gameController.ActiveSongID != 0)
					{
						pianoController.SetCircle(gameController.getActiveTone(""), false);
					}

					StartCoroutine(AutoPlaySong());
					// Shows the pause sprite while playing; SetAutoplayButton(true) restores the
					// play sprite.
					SetAutoplayButton(false);
				}
			}
			else
			{
				if (gameController.ActiveSongID != 0)
				{
					DisplaySongText();
				}
				PlayTone(pianoTone);
			}
		}
		else if (autoPlay == true)
		{
			// Pausing only sets a flag; the coroutine sees it after its current wait and stops,
			// and the next start resumes from gameController.ActiveTone.
			gameController.IsPaused = true;
			SetAutoplayButton(true);
		}
	}
	
	IEnumerator AutoPlaySong()
	{
		gameController.IsAutoPlay = true;
		gameController.IsPaused = false;
		string[] arrPlaylist = gameController.getSongTone();
		string[] arrSongText = gameController.getSongText();
		float[] arrToneLength = gameController.getToneLength();
		
		float fixedLength = 0.5f;
		// Starts at the stored tone position, so a paused song resumes where it stopped.
		int startTone = gameController.ActiveTone;

		for (int i = startTone; i < arrPlaylist.Length; i++)
		{
			PlayTone(arrPlaylist[i]);

			// Lyrics appear only when there is one entry per tone; an empty entry keeps the
			// previous line on screen.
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
				// Lengths count half seconds: a length of 2 waits 1.0 s, and without a matching
				// length table every tone waits 0.5 s.
				toneLength = arrToneLength[i] * fixedLength;
			}
			else
			{
				toneLength = fixedLength;
			}
			
			yield return new WaitForSeconds(toneLength);

			// Checked after the wait, so a pause takes effect up to one tone length after the
			// press.
			if (gameController.IsPaused == true)
			{
				break;
			}
		}

		// A pause already set the play sprite in the click handler, so only a finished run clears
		// the lyric and resets the sprite here.
		if (gameController.IsPaused == false)
		{
			songText.text = string.Empty;
			SetAutoplayButton(true);
		}
		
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
		
		// Walks back from the current tone to the nearest nonempty lyric, stopping at index 0;
		// with entries "A", "", "" and ActiveTone 2 it shows "A".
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
		if (gameController.ActiveSongID != 0)
		{
			pianoController.SetCircle(gameController.getActiveTone(""), false);
		}
		
		// The returned name, not the pressed one, is what gets played and tinted; an empty string
		// ends here without sound, after the old marker was already cleared.
		strActiveTone = gameController.getNextTone(p_strTone);
		if (strActiveTone == string.Empty)
		{
			return;
		}
		
		pianoController.PlayTone(strActiveTone);
		StartCoroutine(PianoAnimator(strActiveTone));
		
		if (gameController.ActiveSongID != 0)
		{
			pianoController.SetCircle(gameController.getActiveTone(""), true);
		}
	}

	IEnumerator PianoAnimator (string p_strTone)
	{
		pianoController.TouchButton(strActiveTone, true, strInstrument);
		gameController.addAnimCount();
		int animCount = gameController.getAnimCount();

		animLeft.SetBool("On", true);
		animRight.SetBool("On", true);

		yield return new WaitForSeconds(0.2f);

		// Only autoplay releases the key after 0.2 s; for manual play the release comes from
		// OnTouchExit.
		if (gameController.IsAutoPlay == true)
		{
			pianoController.TouchButton(p_strTone, false, strInstrument);
		}

		yield return new WaitForSeconds(1f);

		// The shared count is compared before and after the 1.2 s of waits; if another note
		// changed it in between, this coroutine leaves the mixers on for that note to switch off.
		int animCount2 = gameController.getAnimCount();
		
		if (animCount == animCount2)
		{
			gameController.resetAnimCount();
			animLeft.SetBool("On", false);
			animRight.SetBool("On", false);
		}
	}
}
