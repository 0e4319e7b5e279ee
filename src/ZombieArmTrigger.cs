/*
 * Runs a zombie arm that rises from the dirt when the ball enters its trigger, then swipes at the
 * ball every half second until disabled. Its animated colliders report through HandGrab,
 * registered in Start. OnTriggerEnter raises the HasCollider children, faces the ball and starts
 * the Swipe timer. OnDisable stops the timer and moves those children back down for reuse.
 */
using UnityEngine;

public class ZombieArmTrigger : MonoBehaviour {

	private bool fired;
	
	[SerializeField]
	private SmoothMoves.BoneAnimation myAnimation;

	private Transform myTransform;

	// Use this for initialization
	void Start () {
		myAnimation.RegisterColliderTriggerDelegate(HandGrab);
		myTransform = transform;
	}
	
	void OnEnable () {
		Invoke("SetToOff", 0.1f);
	}
	
	/// <summary>
	/// Runs 0.1 s after enabling. It resets the clip and the one-shot flag only while in game and the
	/// arm has not risen yet.
	/// </summary>
	void SetToOff(){
		if(TheGame.instance.inGame && !fired){
			myAnimation.Play("dirt");
			fired = false;
		}
	}
	
	public void HandGrab(SmoothMoves.ColliderTriggerEvent triggerEvent){
		// Only enter events stun; stay and exit events from the bone colliders are ignored.
		if(triggerEvent.triggerType == SmoothMoves.ColliderTriggerEvent.TRIGGER_TYPE.onTriggerEnter){
			TheGame.instance.playerBall.GetComponent<BallControl>().Stun();
		}
	}
	
	void Swipe(){
		// Skipping while a clip plays lets the rise and each swipe finish before the next swipe
		// starts.
		if(!myAnimation.isPlaying){
			// A negative x scale faces the arm toward a ball on its left.
			if(TheGame.instance.playerBall.position.x < myTransform.position.x){
				myTransform.localScale = new Vector3(-Mathf.Abs(myTransform.localScale.x), myTransform.localScale.y, myTransform.localScale.z);
			}
			else{
				myTransform.localScale = new Vector3(Mathf.Abs(myTransform.localScale.x), myTransform.localScale.y, myTransform.localScale.z);
			}
			myAnimation.CrossFade("swipe_R");
			MusicManager.instance.PlayZombieSwipe();
		}
	}
	
	void OnDisable(){
		if(fired){
			CancelInvoke("Swipe");
			fired = false;
		}
		if(TheGame.instance.inGame){
			myAnimation.Play("dirt");
		}
			// Puts the HasCollider children 0.6 units below the arm, the position the next 1-unit
			// rise starts from.
			foreach (Transform child in transform) {
	        if (child.tag == "HasCollider")
	            child.position = new Vector3(transform.position.x, transform.position.y - 0.6f, transform.position.z);
	    }
	}
	
	void OnTriggerEnter(Collider playerBall){
		// fired allows one rise per activation and is cleared again in OnDisable.
		if(!fired){
			if(playerBall.tag == "Ball"){
				foreach(Transform child in transform){
                    // Each collider child rises 1 unit from where it is.
                    if(child.tag == "HasCollider")
                        iTween.MoveBy(child.gameObject, iTween.Hash("y", 1));
				}
				
				if(TheGame.instance.playerBall.position.x < myTransform.position.x){
					myTransform.localScale = new Vector3(-Mathf.Abs(myTransform.localScale.x), myTransform.localScale.y, myTransform.localScale.z);
				}
				else{
					myTransform.localScale = new Vector3(Mathf.Abs(myTransform.localScale.x), myTransform.localScale.y, myTransform.localScale.z);
				}
				
				if(playerBall.transform.position.x < myTransform.position.x){
					myAnimation.Play("up_R2");
				}
				else{
					myAnimation.Play("up_R2");
				}
				
				MusicManager.instance.PlayZombieRise();
				
				fired = true;
				// The first swipe check comes at 0.5 s, then every 0.5 s.
				InvokeRepeating("Swipe", 0.5f, 0.5f);
			}
		}
	}
}
