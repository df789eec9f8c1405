/*
 * Clicking the object casts a ray from the main camera and glides the object toward the hit point,
 * restarting the movement coroutine on each click.
 */
using UnityEngine;
using System.Collections;

public class MoveToClickPosition : MonoBehaviour {
	
	public float smoothing = 7.0f;
	
	Vector3 target;
	
	
	void OnMouseDown ()
	{
		Ray myRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit myCollider;
		
		
		Physics.Raycast(myRay, out myCollider);
		
		if (myCollider.collider.gameObject == gameObject)
		{
			target = myCollider.point;
			StopCoroutine("Movement");
			StartCoroutine("Movement", target);
		}
	}
	
	IEnumerator   Movement (Vector3 p_target  ){
		
		// Lerp covers smoothing*deltaTime of the remaining gap each frame (7*0.016≈11% at 60 fps),
		// so the motion eases in until it is within 0.05.
		while (Vector3.Distance(transform.position, p_target) > 0.05f) 
		{
			transform.position = Vector3.Lerp(transform.position, p_target, smoothing * Time.deltaTime);
			
			yield return null;
		}
	}
}
