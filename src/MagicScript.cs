/*
 * Handles a magic button that clears any selected song, shows the title for song 0 and blanks the
 * lyric, then plays this object's own sound. After 1.5 seconds it spawns one of four effect
 * prefabs chosen at random. Song state lives in the shared GameController, and PianoController
 * hides the marker circle on the current tone.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MagicScript : MonoBehaviour
{
	public Text songTitleText;
	public Text songText;
	public GameObject sfxSnow;
	public GameObject sfxRain;
	public GameObject sfxBubbles;
	public GameObject sfxFirework;
	
	private GameController gameController;
	private PianoController pianoController;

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
	
	public void Button_Magic_Click()
	{
		// The marker is cleared while the old song is still selected, before ActiveSongID is set
		// to 0.
		if (gameController.ActiveSongID != 0)
		{
			pianoController.SetCircle(gameController.getActiveTone(""), false);
		}
		
		gameController.ActiveSongID = 0;
		songTitleText.text = gameController.getSongTitle();
		songText.text = string.Empty;

		audio.Play();
		StartCoroutine(PlaySfx(1.5f));
	}

	IEnumerator PlaySfx(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);

		// With int bounds the upper bound is excluded, so rnd is 0 to 3 and each effect has a
		// one-in-four chance; 0 falls to the default snow case.
		int rnd = Random.Range(0, 4);

		switch (rnd)
		{
		case 1:
			Instantiate(sfxRain, sfxRain.transform.position, transform.rotation);
			break;
		case 2:
			Instantiate(sfxBubbles, sfxBubbles.transform.position, transform.rotation);
			break;
		case 3:
			Instantiate(sfxFirework, sfxFirework.transform.position, transform.rotation);
			break;
		default:
			Instantiate(sfxSnow, sfxSnow.transform.position, transform.rotation);
			break;
		}
	}
}
