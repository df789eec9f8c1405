/*
 * Runs the song list scene: shows the banner ad, switches between two language pages and saves the
 * choice in PlayerPrefs, stores a picked song in GameController, and returns to the scene named
 * after the current instrument, also on Escape. Other buttons open external pages.
 */
using UnityEngine;

public class PlaylistSceneScript : MonoBehaviour
{
	private GameController gameController;

	private void Awake()
	{
		GameObject objGameController = GameObject.FindWithTag("GameController");
		if (objGameController != null)
		{
			gameController = objGameController.GetComponent<GameController>();
		}
		else
		{
			gameController = new GameController();
		}
		
		gameController.ShowBannerView();
	}
	
	public void Button_Page_Switcher_Click(int pageID)
	{
		// Page 0 sets "en" and PlaylistScene; any other pageID sets "id" and Playlist2Scene.
		if (pageID == 0)
		{
			gameController.Language = "en";
			PlayerPrefs.SetString("Language", "en");
			Application.LoadLevel("PlaylistScene");
		}
		else
		{
			gameController.Language = "id";
			PlayerPrefs.SetString("Language", "id");
			Application.LoadLevel("Playlist2Scene");
		}
	}

	public void Button_Song_Switcher_Click(int songID)
	{
		// The instrument scene reads ActiveSongID at start to show the title and marker.
		gameController.ActiveSongID = songID;
		Button_Home_Click();
	}

	public void Button_Store_Click()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Aldafen+Studio");
	}
	
	public void Button_Social_Click()
	{
		Application.OpenURL("https://www.facebook.com/aldafen.studio");
	}

	public void Button_Logo_Click()
	{
		Application.OpenURL("http://www.aldafen.example");
	}

	public void Button_Home_Click()
	{
		Application.LoadLevel(gameController.Instrument + "Scene");
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Button_Home_Click();
		}
	}
}
