/*
 * On click, stores this object's songID as the shared ActiveSongID and reloads the scene at build
 * index 0, which reads the selection from GameController.
 */
using UnityEngine;

public class SongSwitcher : MonoBehaviour
{
	public int songID;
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
	}
	
	void OnMouseDown()
	{
		gameController.ActiveSongID = songID;
		Application.LoadLevel(0);
	}
}
