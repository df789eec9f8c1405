/*
 * Switches the instrument sound set from a button: plays this object's click sound, stores the
 * inspector-set pianoType in GameController, and has PianoController reload every key's clip from
 * that type's folder.
 */
using UnityEngine;

public class PianoSwitcher : MonoBehaviour
{
	public string pianoType = "Piano";
	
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

	public void OnPianoSwitch(string strType)
	{
		audio.Play();
		
		gameController.PianoType = pianoType;

		pianoController.switchPianoType(pianoType);
	}
}
