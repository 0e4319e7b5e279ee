/*
 * Runs a saw hazard that stays harmless, with its collider off, until Activate, then spins and
 * slides back and forth, stunning the ball on contact. OnDisable stops its tweens and saw sound
 * for reuse.
 */
using UnityEngine;

public class SawBlade : MonoBehaviour {
	[SerializeField]
	private SmoothMoves.BoneAnimation myAnimation;
	
	private Transform originalTransform;
	private int myTweenName;
	
	void OnEnable(){
		collider.enabled = false;
		if(TheGame.instance.inGame){
			myAnimation.Play("off");	
		}
	}
	
	void OnDisable(){
		iTween.Stop(gameObject);
		MusicManager.instance.StopSawSounds();
	}
	
	void OnTriggerEnter(Collider ball){
		if(ball.tag == "Ball"){
			ball.gameObject.GetComponent<BallControl>().Stun();
		}
	}
	
	public void Activate(){
		myTweenName = Random.Range(0, 1000);
		collider.enabled = true;
		myAnimation.CrossFade("Spin");
		// Right of x = 1 the saw swings 3 units left and back; otherwise it swings 3 units right,
		// looping after a 0.1 s delay.
		if(transform.position.x > 1.0f){
			iTween.MoveBy(gameObject, iTween.Hash("x", -3, "easeType", "easeInOutExpo", "loopType", "pingPong", "delay", 0.1));			
		}
		else{
			iTween.MoveBy(gameObject, iTween.Hash("x", 3, "easeType", "easeInOutExpo", "loopType", "pingPong", "delay", 0.1));
		}
		Invoke("PlaySawSound", 0f);
	}
	
	void PlaySawSound(){
		MusicManager.instance.PlaySawSounds();
	}
}
