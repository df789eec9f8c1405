/*
 * Loads one of two scenes on click. As a dispatcher it picks sceneName1 when the stored language
 * is "en" and sceneName2 otherwise; as a language button it sets "en" or "id" by isEnglish and
 * loads the matching scene.
 */
using UnityEngine;

public class SceneLauncher : MonoBehaviour
{
	public bool isDispatcher = true;
	public bool isEnglish = true;
	public string sceneName1 = string.Empty;
	public string sceneName2 = string.Empty;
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

	void OnMouseDown()
	{
		if (isDispatcher)
		{
			if (gameController.Language == "en")
			{
				Application.LoadLevel(sceneName1);
			}
			else
			{
				Application.LoadLevel(sceneName2);
			}
		}
		else
		{
			if (isEnglish == true)
			{
				gameController.Language = "en";
				// Saved so MenuScript and PianoSceneScript restore the language in their Start.
				PlayerPrefs.SetString("Language", "en");
				Application.LoadLevel(sceneName1);
			}
			else
			{
				gameController.Language = "id";
				PlayerPrefs.SetString("Language", "id");
				Application.LoadLevel(sceneName2);
			}
		}
	}
}
