/*
 * On click, clears the chosen song by setting the shared ActiveSongID to 0 and reloads the scene
 * at build index 0.
 */
using UnityEngine;

public class ResetSongScript : MonoBehaviour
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
	}
	
	void OnMouseDown()
	{
		gameController.ActiveSongID = 0;
		Application.LoadLevel(0);
	}
}
