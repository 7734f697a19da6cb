/*
 * Destroys the parent object when a collider tagged "mermi" hits this one.
 */
using UnityEngine;

public class carpincaYokol : MonoBehaviour
{
	void OnCollisionEnter2D (Collision2D collision)
	{



		if(collision.collider.tag=="mermi"){
			Destroy(this.transform.parent.gameObject);
					
		}


	
	}
}
