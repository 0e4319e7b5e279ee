/*
 * Sets a ball's x velocity to springForce on entry, keeping its y velocity and zeroing z.
 */
using UnityEngine;

public class Spring : MonoBehaviour {
	
	[SerializeField]
	private float springForce;
	
	void Start () {
		
	}
	void OnTriggerEnter(Collider ball){
		
		if (ball.tag == "Ball") {
			ball.gameObject.rigidbody.velocity = new Vector3(springForce,ball.gameObject.rigidbody.velocity.y,0) ;
		}
	}
}
