/*
 * On wake, rescales objects tagged ScaleSize or ScalePosition to the main camera's aspect and
 * pulls the X of ScalePosition objects toward the origin. Because strPlatform is set to iOS, the
 * iOS path runs.
 */
using UnityEngine;

public class TransformResolution : MonoBehaviour {

	string strPlatform = "iOS";

	void GameObjectScaleAndroid()
	{

	}

	void GameObjectScaleIOS()
	{
		float cameraAspectRatio = Camera.main.aspect;

		Vector3 positionScale;
		// An aspect of 1.7 and up shrinks X by 8%, 1.5 to 1.7 shrinks Y by 8%, and anything
		// narrower shrinks Y by 18%.
		if (cameraAspectRatio >= 1.7)
		{
			positionScale = new Vector3(0.92f, 1, 1);
		}
		else if (cameraAspectRatio >= 1.5)
		{
			positionScale = new Vector3(1, 0.92f, 1);
		}
		else   
		{
			positionScale = new Vector3(1, 0.82f, 1);
		}


		Object[] arrObjects =  GameObject.FindObjectsOfType(typeof(GameObject));
		foreach (GameObject go in arrObjects) 
		{
			if(go.tag == "ScaleSize" || go.tag == "ScalePosition")
			{
				go.transform.localScale = Vector3.Scale(go.transform.localScale, positionScale);
			}

			if(go.tag == "ScalePosition")
			{
				float positionX = go.transform.position.x;

				// Wide screens keep X. For example, at aspect 1.6 an object at x=10 moves to 8.1.
				if (cameraAspectRatio >= 1.7)
				{
				}
				else if (cameraAspectRatio >= 1.5)
				{
					positionX *= 0.81f;
				}
				else   
				{
					positionX *= 0.71f;
				}

				go.transform.position = new Vector3(positionX, go.transform.position.y, go.transform.position.z);
			}
		}

	}

	void Awake () {

		if (strPlatform == "Android") {
			GameObjectScaleAndroid();
		}
		else {
			GameObjectScaleIOS();
		}
	}
}
