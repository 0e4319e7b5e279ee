/*
 * Stuns the ball every time it enters this trigger, with no cooldown.
 */
using UnityEngine;

public class ZombieArm : MonoBehaviour {
	
	
	void OnTriggerEnter(Collider playerBall) {
		if (playerBall.tag == "Ball") {
	      	Debug.Log ("Stunning");
	     	playerBall.gameObject.GetComponent<BallControl>().Stun ();		
		}
	}
}
