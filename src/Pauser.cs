using UnityEngine;

public class Pauser : MonoBehaviour {

	private bool paused = false;

	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyUp ("p"))
			paused = !paused;

		// The time scale is reasserted every frame, so only this toggle controls it.
		if (paused)
			Time.timeScale = 0;
		else
			Time.timeScale = 1;

	}
}
