/*
 * Jitters the object in a random direction every 0.2 seconds, and flags IsMessageRunning on the
 * GameController from Start until the object is destroyed.
 */
using UnityEngine;

public class RandomMover : MonoBehaviour {
	
	GameController gameController;
	
	void Awake()
	{
		GameObject gameControllerObject = GameObject.FindWithTag("GameController");
		
		if (gameControllerObject != null)
		{
			gameController = gameControllerObject.GetComponent<GameController>();
		}
		else
		{
			gameController = new GameController();
		}
	}

	void Start () {
		gameController.IsMessageRunning = true;
	}

	void OnDestroy () {
		gameController.IsMessageRunning = false;
	}

	float nextFire = 0.0f;
	float fireRate = 0.2f;

	void Update () 
	{
		if(Time.time < nextFire)
		{
			return;
		}

		nextFire = Time.time + fireRate;
	
		// Range(0, 4) returns 0 to 3. Cases 1 to 3 move right, down and up, and 0 falls to default
		// and moves left, so each direction is equally likely.
		int randomNum = Random.Range(0, 4);
		
		switch (randomNum)
		{
			case 1:
				// Each step is only one frame's deltaTime, about 0.016 units at 60 fps.
				transform.Translate(Time.deltaTime, 0, 0);
				break;
				
			case 2:
				transform.Translate(0, -Time.deltaTime, 0);
				break;
				
			case 3:
				transform.Translate(0, Time.deltaTime, 0);
				break;
				
			default:
				transform.Translate(-Time.deltaTime, 0, 0);
				break;
		}
		
	}
}
