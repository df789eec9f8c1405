/*
 * Controls the piano scene: restores the saved language, shows the song title and its marker
 * circle, and handles the playlist, settings and quit panels, instrument change and recording.
 * Recording captures the default microphone for the requested seconds at 44100 Hz, trims leading
 * near-silence and hands the clip to PianoController, which gives it to every key at rising pitch.
 * Escape closes the quit panel, else the settings panel, else opens the quit panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PianoSceneScript : MonoBehaviour
{
	public Text songtitleText;
	public Text songText;
	public GameObject pnlCover;
	public Animator animQuit;
	public Animator animSettings;
	
	private GameController gameController;
	private PianoController pianoController;

	private void Awake()
	{
		// Both controllers come from this object itself, so the script must sit on the object that
		// holds GameController and PianoController.
		gameController = GetComponent<GameController>();
		pianoController = GetComponent<PianoController>();
	}

	// Use this for initialization
	void Start ()
	{
		string strLang = PlayerPrefs.GetString("Language");
		if (strLang != string.Empty)
		{
			gameController.Language = strLang;
		}
		
		songtitleText.text = gameController.getSongTitle();
		songText.text = string.Empty;

		if (gameController.ActiveSongID != 0)
		{
			pianoController.SetCircle(gameController.getActiveTone(""), true);
		}
	}

	public void Button_Playlist_Click()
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
	
	public void Button_Record_Click(int recordLength)
	{
		StartCoroutine(StartRecording(recordLength));
	}
	
	IEnumerator StartRecording(int recordLength)
	{
		songText.text = "Recording piano tone...";
		
		yield return new WaitForSeconds(0.3f);
		
		// A null device picks the default microphone and false turns looping off, so the clip
		// holds recordLength seconds.
		AudioClip audioClip = Microphone.Start(null, false, recordLength, 44100);
		
		yield return new WaitForSeconds(recordLength);
		
		songText.text = string.Empty;

		pianoController.setPianoAudio(FilterNoise(audioClip));
	}
	
	AudioClip FilterNoise(AudioClip audioClip)
	{
		float[] arrAudioData = new float[audioClip.samples * audioClip.channels];
		audioClip.GetData(arrAudioData, 0);
		
		float fltLimit = 0.05f;
		int i = 0;
		int j = 0;
		bool isFilled = false;
		
		// Samples are copied forward starting at the first one at or beyond 0.05 in magnitude;
		// after that all samples are kept. 0.01, -0.02, 0.3, 0.01 becomes 0.3, 0.01, 0, 0.
		for (i = 0; i < arrAudioData.Length; i++)
		{
			if (arrAudioData[i] > -fltLimit && arrAudioData[i] < fltLimit)
			{
			}
			else
			{
				isFilled = true;
			}

			if (isFilled == true)
			{
				arrAudioData[j] = arrAudioData[i];
				j++;
			}
		}

		// Fills the freed tail with silence so the clip keeps its length.
		for (; j < arrAudioData.Length; j++)
		{
			arrAudioData[j] = 0;
		}
		
		audioClip.SetData(arrAudioData, 0);
		return audioClip;
	}

	public void Button_Settings_Select(string strInstrument)
	{
		gameController.Instrument = strInstrument;
		// The instrument name is also the scene prefix: "Guitar" loads GuitarScene.
		Application.LoadLevel(strInstrument + "Scene");
	}

	public void Button_Settings_Click()
	{
		pnlCover.SetActive(true);
		animSettings.SetBool("isHidden", false);
	}

	public void Button_SettingsClose_Click()
	{
		animSettings.SetBool("isHidden", true);
		pnlCover.SetActive(false);
	}

	public void Button_Quit_Click()
	{
		pnlCover.SetActive(true);
		animQuit.SetBool("isHidden", false);
	}
	
	public void Button_QuitYes_Click()
	{
		Application.Quit();
	}
	
	public void Button_QuitNo_Click()
	{
		animQuit.SetBool("isHidden", true);
		pnlCover.SetActive(false);
	}

	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// The quit panel is checked first, so if both panels are open Escape closes the quit
			// panel.
			if (animQuit.GetBool("isHidden") == false)
			{
				Button_QuitNo_Click();
			}
			else if (animSettings.GetBool("isHidden") == false)
			{
				Button_SettingsClose_Click();
			}
			else
			{
				Button_Quit_Click();
			}
		}
	}
}
