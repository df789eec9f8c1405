/*
 * Sets up the menu scene: shows the banner ad, preloads an interstitial and counts visits in
 * AdsCounter, switching to BreakScene on the third. It then restores the saved language, resets
 * the time scale and shows the song title, and Escape quits the app.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour
{
	public GUIText subtitleText;
	public GUIText songText;
	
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
		
		gameController.ShowBannerView();
		gameController.LoadInterstitialView();
		gameController.AdsCounter++;
		// An equality test, so BreakScene loads only when the counter is exactly 3, not on every
		// visit after it.
		if (gameController.AdsCounter == 3)
		{
			Application.LoadLevel("BreakScene");
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		string strLang = PlayerPrefs.GetString("Language");
		if (strLang != string.Empty)
		{
			gameController.Language = strLang;
		}
		
		Time.timeScale = 1;
		
		subtitleText.text = gameController.getSongTitle();
		songText.text = string.Empty;
	}

	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
}
