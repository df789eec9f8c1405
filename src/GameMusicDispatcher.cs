/*
 * Cycles a shared music setting through four states on each click, swapping the button sprite and
 * the clip played by the GameMusic audio source. State 0 stops the music and states 1 to 3 play
 * music1 to music3. After a scene load the sprite is redrawn from the stored state for levels up
 * to 4, and the button is destroyed in later levels.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMusicDispatcher : MonoBehaviour
{
	public Sprite btnMusic1;
	public Sprite btnMusic2;
	public Sprite btnMusic3;
	public Sprite btnMusic4;

	public AudioClip music1;
	public AudioClip music2;
	public AudioClip music3;

	private GameMusic gameMusic;
	private Image image;

	private void Awake()
	{
		// The music holder is found by tag, so the chosen state is read from the same GameMusic
		// after each scene load.
		GameObject objGameMusic = GameObject.FindWithTag("GameMusic");
		if (objGameMusic != null)
		{
			gameMusic = objGameMusic.GetComponent<GameMusic>();
		}
		else
		{
			gameMusic = new GameMusic();
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		image = GetComponent<Image>();
	}

	public void Button_Music_Click()
	{
		// Wraps modulo 4: a click at state 3 gives 0, which stops playback.
		gameMusic.BackgroundMusic = (gameMusic.BackgroundMusic + 1) % 4;
		
		switch (gameMusic.BackgroundMusic)
		{
		case 0:
			image.sprite = btnMusic1;
			gameMusic.audio.Stop();
			break;
		case 1:
			image.sprite = btnMusic2;
			gameMusic.audio.clip = music1;
			gameMusic.audio.Play();
			break;
		case 2:
			image.sprite = btnMusic3;
			gameMusic.audio.clip = music2;
			gameMusic.audio.Play();
			break;
		default:
			image.sprite = btnMusic4;
			gameMusic.audio.clip = music3;
			gameMusic.audio.Play();
			break;
		}
	}

	private void OnLevelWasLoaded(int level)
	{
		if (level <= 4)
		{
			image = GetComponent<Image>();
			
			switch (gameMusic.BackgroundMusic)
			{
			case 0:
				image.sprite = btnMusic1;
				break;
			case 1:
				image.sprite = btnMusic2;
				break;
			case 2:
				image.sprite = btnMusic3;
				break;
			default:
				image.sprite = btnMusic4;
				break;
			}
		}
		else
		{
			Destroy(gameObject);
		}
	}
}
