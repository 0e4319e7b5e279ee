/*
 * Tracks whether the ball touches a wall through BallControl.readyForJump. Entering calls Landed,
 * leaving calls Fall, and staying keeps the flag set without calling Landed.
 */
using UnityEngine;

public class Wall : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerStay (Collider ball) {
		
		if (ball.tag == "Ball") {
			BallControl myBC = ball.gameObject.GetComponent<BallControl>();
			// Setting the flag again each physics step restores it if another wall's exit cleared
			// it while this wall is still touched.
			if( !myBC.readyForJump ) {
				myBC.readyForJump = true;
			}
	
		}
	}
	void OnTriggerEnter (Collider ball) {
		
		if (ball.tag == "Ball") {
			BallControl myBC = ball.gameObject.GetComponent<BallControl>();
			if( !myBC.readyForJump ) {
				myBC.readyForJump = true;
				myBC.Landed();
			}
	
		}
	}
	void OnTriggerExit (Collider ball) {
		if (ball.tag == "Ball") {
			BallControl myBC = ball.gameObject.GetComponent<BallControl>();
			if (myBC.readyForJump ) {
				myBC.readyForJump = false;
				myBC.Fall();
			}
		}
	}
}
