/*
 * Stuns the ball whenever it enters this object's trigger.
 */
using UnityEngine;

public class StunPlayer : MonoBehaviour {

	void OnTriggerEnter(Collider playerBall){
		if(playerBall.tag == "Ball"){
			playerBall.GetComponent<BallControl>().Stun();
		}
	}
}
