/*
 * Fires once per enable. The first ball to enter opens both trap doors, pulls the lever and plays
 * a switch sound, and disabling the object resets the trigger and closes the lever.
 */
using UnityEngine;

public class TrapTrigger : MonoBehaviour {
	
	[SerializeField]
	private GameObject trapLeft;
	[SerializeField]
	private GameObject trapRight;
	[SerializeField]
	private SmoothMoves.BoneAnimation lever;
	
	bool fired;
	
	void OnDisable () {
		if (fired) {
			fired = false;
			lever.Play("close");
		}
	}
	
	void OnTriggerEnter(Collider playerBall){
		if (!fired && playerBall.tag == "Ball"){
			trapLeft.GetComponent<TrapDoor>().Open();
			trapRight.GetComponent<TrapDoor>().Open();
			lever.Play("pull");
            MusicManager.instance.PlaySwitchFlip();
			fired = true;
		}
	}
}
