/*
 * On wake, shows or hides the banner on the same object's GameController according to isBanner,
 * and in interstitial scenes preloads an ad and counts the visit.
 */
using UnityEngine;

public class AdsManagerScript : MonoBehaviour {

	public bool isInterstitial = false;
	public bool isBanner = true;

	GameController gameController;

	void  Awake () 
	{
		gameController = GetComponent<GameController>();

		if (isBanner == true)
		{
			gameController.ShowBannerView();
		}
		else
		{
			gameController.HideBannerView();
		}

		if (isInterstitial == true)
		{
			gameController.LoadInterstitialView();

			gameController.AdsCounter++;

			// Only the third counted visit exactly switches to the break scene.
			if (gameController.AdsCounter == 3)
			{
				Application.LoadLevel("BreakScene");
			}
		}
	}
}
