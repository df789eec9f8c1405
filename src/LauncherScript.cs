/*
 * A click handler whose inspector fields choose its actions: quit, load scene 0, load a named
 * scene, open a URL. Every action that is set runs, in that order.
 */
using UnityEngine;

public class LauncherScript : MonoBehaviour {

	public bool isExitButton = false;
	public bool isHomeButton = false;
	public string sceneName = string.Empty;
	public string launchURL = string.Empty;

	void  OnMouseDown () 
	{
		if (isExitButton) 
		{
			Application.Quit();
		}

		if (isHomeButton) 
		{
			Application.LoadLevel(0);
		}

		// An empty string means no scene is set.
		if (sceneName != string.Empty) 
		{
			Application.LoadLevel(sceneName);
		}

		if (launchURL != string.Empty) 
		{
			Application.OpenURL(launchURL);
		}
		
		
	}
}
