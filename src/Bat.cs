/*
 * Drives a bat hazard that, once activated, flies sideways across the screen from its side while
 * bobbing up and down, and stuns the ball on contact. Activate sets direction, starts the bob
 * tween, the sound and the drop-then-fly animation. FixedUpdate moves it each physics step until
 * it passes x = ±7, where CancelMovement stops everything and returns it to its activation point.
 */
using UnityEngine;

public class Bat : MonoBehaviour {

	[SerializeField]
	private float moveSpeed;
	
	[SerializeField]
	private SmoothMoves.BoneAnimation myAnimation;

	private bool moving;
	private Vector3 originalPosition;
	private string myAnimName;
	
	private void Activate(){
		// A bat left of center flies right with its x scale made negative; one on the right flies
		// left with positive scale.
		if(transform.position.x < 0){
			moveSpeed = Mathf.Abs(moveSpeed);
			transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
		}
		else{
			moveSpeed = Mathf.Abs(moveSpeed) * -1;
			transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
		}
		// The text of a random number gives this bat its own tween name, so StopByName halts only
		// this bat's bob.
		myAnimName = Random.Range(0.0f, 1.0f).ToString();
		originalPosition = transform.position;
		iTween.MoveBy(gameObject, iTween.Hash("name", myAnimName, "y", -1.5, "easeType", "easeInOutCubic", "loopType", "pingPong"));
		moving = true;
		MusicManager.instance.PlayBatSounds();
		myAnimation.Play("drop");
		Invoke("FlyAnimation", 1f);
	}
	
	void OnDisable(){
		MusicManager.instance.StopBatSounds();
	}
	
	void OnEnable(){
		moving = false;
		iTween.StopByName(myAnimName);
		transform.position = originalPosition;
		if(TheGame.instance.playerBall){
			myAnimation.Play("neutral");
		}
	}
	
	void FlyAnimation(){
		myAnimation.CrossFade("fly");
	}
	
	void OnTriggerEnter(Collider ball){
		if(ball.tag == "Ball"){
			ball.gameObject.GetComponent<BallControl>().Stun();
		}
	}
	
	void FixedUpdate(){
		if(moving){
			// Speed is in units per physics step, e.g. moveSpeed 0.1 from x = 0 reaches the 7
			// cutoff after about 70 steps.
			transform.Translate(new Vector3(moveSpeed, 0, 0));
			
			if(transform.position.x > 7 || transform.position.x < -7){
				CancelMovement();
			}
		}
	}
	
	void CancelMovement(){
		moving = false;
		iTween.StopByName(myAnimName);
		MusicManager.instance.StopBatSounds();
		transform.position = originalPosition;
	}
}
