/*
 * Slides the object along its own X at one unit per second, left or right according to moveToLeft,
 * and destroys it once it passes the matching bound.
 */
using UnityEngine;

public class ObjectMover : MonoBehaviour {

	public float leftPosX;
	public float rightPosX;
	public bool moveToLeft = true;

	// Update is called once per frame
	void Update () 
	{
		if (moveToLeft)
		{
			transform.Translate(-Time.deltaTime, 0, 0);

			if (transform.localPosition.x < leftPosX)
			{
				Destroy(gameObject);
			}
		}
		else
		{
			transform.Translate(Time.deltaTime, 0, 0);

			if (transform.localPosition.x > rightPosX)
			{
				Destroy(gameObject);
			}
		}
	}
}
