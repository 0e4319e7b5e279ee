/*
 * Makes a floor that plays its children's animations and a creak when the ball enters, then drops
 * a second later. OnEnable restores the solid, unmoving state for reuse.
 */
using UnityEngine;

public class FallingFloor : MonoBehaviour {
	
	private bool fired;

	void OnEnable(){
		fired = false;
		foreach(Transform child in transform){
			child.position = transform.position;
			child.GetComponentInChildren<BoxCollider>().isTrigger = false;
		}
		GetComponentInChildren<Rigidbody>().isKinematic = true;
		GetComponentInChildren<Rigidbody>().useGravity = false;
	}
	
	void OnTriggerEnter(Collider ball){
		if(ball.tag == "Ball"){
			// fired limits this to once per enable.
			if(!fired){
				foreach(Transform child in transform){
					child.animation.Play();				
				}
				MusicManager.instance.PlayCreakAndFall();
				// Fall gives the rigidbody gravity and makes child colliders triggers, so the ball
				// stops resting on them.
				Invoke("Fall", 1f);
				fired = true;
			}
		}
	}
	
	void Fall(){
		if(gameObject.active){
			GetComponentInChildren<Rigidbody>().isKinematic = false;
			GetComponentInChildren<Rigidbody>().useGravity = true;
			foreach(Transform child in transform){
				child.GetComponentInChildren<BoxCollider>().isTrigger = true;
			}
		}
	}
}
