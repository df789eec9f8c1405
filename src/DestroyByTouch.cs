/*
 * On click, spawns the optional explosion at the object's position and rotation, then destroys the
 * object.
 */
using UnityEngine;

public class DestroyByTouch : MonoBehaviour {
	
	public GameObject explosion;
	
	void  OnMouseDown () {
		
		if(explosion != null)
		{
			Instantiate(explosion, transform.position, transform.rotation);
		}
		
		Destroy (gameObject );
		
	}
}
