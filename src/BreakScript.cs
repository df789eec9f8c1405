/*
 * The break scene hides the banner, shows a loaded interstitial unless one is already flagged as
 * created, and returns to the instrument's scene by button or Escape.
 */
using UnityEngine;

public class BreakScript : MonoBehaviour {

	GameController gameController;

	void  Awake() 
	{
		gameController = GetComponent<GameController>();

		gameController.HideBannerView();

		if (gameController.IsInterstitialCreated == false)
		{
			if (gameController.IsInterstitialLoaded() == true)
			{
				gameController.ShowInterstitialView();
			}
		} 
	}

	public void Button_Home_Click()
	{
		Application.LoadLevel(gameController.Instrument + "Scene");
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Button_Home_Click();
		}
	}

}
