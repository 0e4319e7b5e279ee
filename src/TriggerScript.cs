/*
 * Fires once per enable. When a ball enters, it sends Activate to target and, if isLever is set,
 * plays the pull animation. Disabling the object resets the trigger.
 */
using UnityEngine;

public class TriggerScript : MonoBehaviour {
	
	[SerializeField]
	private GameObject target;
	[SerializeField]
	private SmoothMoves.BoneAnimation myAnimation;
	[SerializeField]
	private bool isLever;
	
	bool fired;
	
	void OnDisable () {
		if (fired) {
			fired = false;
			if(isLever) myAnimation.Play("close");
		}
	}
	
	void OnTriggerEnter(Collider playerBall){
		if (!fired && playerBall.tag == "Ball"){
			print ("trigger fired");
			target.SendMessage("Activate");
			if(isLever) myAnimation.Play("pull");
			fired = true;
		}
	}
}
