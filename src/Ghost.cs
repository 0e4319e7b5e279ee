/*
 * Sends a ghost straight across the screen from its side when activated, and stuns the ball on
 * contact. Activate records the start x and picks direction and facing. FixedUpdate moves it
 * moveSpeed units per physics step. Past x = ±8 it stops and returns to the start x, keeping its
 * current y and z.
 */
using UnityEngine;

public class Ghost : MonoBehaviour {

	[SerializeField]
	private float moveSpeed;
	
	private Transform myTransform;
	private bool moving, movingLeft;
	private float originalPositionX;
	// Use this for initialization
	void Start () {
		myTransform = transform;
	}

	private void Activate(){
		originalPositionX = transform.position.x;
		moving = true;
		MusicManager.instance.PlayGhostLong();
		// Right of center it moves left with negative x scale; otherwise it moves right.
		if(myTransform.position.x > 0){
			moveSpeed = Mathf.Abs(moveSpeed) * -1;
			myTransform.localScale = new Vector3(-Mathf.Abs(myTransform.localScale.x), myTransform.localScale.y, myTransform.localScale.z);
			movingLeft = true;
		}
		else{
			moveSpeed = Mathf.Abs(moveSpeed);
			myTransform.localScale = new Vector3(Mathf.Abs(myTransform.localScale.x), myTransform.localScale.y, myTransform.localScale.z);
			movingLeft = false;
		}
	}

	void FixedUpdate(){
		if(moving){
			myTransform.Translate(new Vector3(moveSpeed, 0, 0));
			
			if(myTransform.position.x > 8 || myTransform.position.x < -8){
				moving = false;
				myTransform.position = new Vector3(originalPositionX, myTransform.position.y, myTransform.position.z);
			}
		}
	}
	
	void OnTriggerEnter(Collider ball){
		if(ball.tag == "Ball"){
			ball.gameObject.GetComponent<BallControl>().Stun();
		}
	}
}
