/*
 * Moves the object up or down in 0.2-second ticks, optionally swinging sideways, and destroys it
 * once it passes upperPosY or bottomPosY.
 */
using UnityEngine;

public class UpDownMover : MonoBehaviour {

	public float upperPosY;
	public float bottomPosY;
	public bool moveToUp = true;
	public bool isSwing = true;

	float nextFire = 0.0f;
	float nextSwing = 0.0f;

	float fireRate = 0.2f;
	float swingRate = 0.1f;

	bool  moveToLeft = true;

	// Update is called once per frame
	void Update () 
	{
		if(Time.time < nextFire)
		{
			return;
		}
		
		nextFire = Time.time + fireRate;

		float horizontalMove;

		if (isSwing)
		{
			if (moveToLeft)
			{
				horizontalMove = Time.deltaTime;
			}
			else
			{
				horizontalMove = -Time.deltaTime;
			}

			// The direction flips only when a tick lands after nextSwing. Ticks are 0.2 s apart
			// and swingRate is 0.1 s, so it normally flips every tick, after the current tick's
			// move is chosen.
			if(Time.time > nextSwing)
			{
				nextSwing = Time.time + swingRate;
				moveToLeft = !moveToLeft;
			}
		}
		else
		{
			horizontalMove = 0.0f;
		}

		// As with the sideways step, each tick moves only one frame's deltaTime.
		if (moveToUp)
		{
			transform.Translate(horizontalMove, Time.deltaTime, 0);
			
			if (transform.localPosition.y > upperPosY)
			{
				Destroy(gameObject);
			}
		}
		else
		{
			transform.Translate(horizontalMove, -Time.deltaTime, 0);
			
			if (transform.localPosition.y < bottomPosY)
			{
				Destroy(gameObject);
			}
		}
	}
}
