/*
 * Controls a ghost that dashes sideways at a fixed interval and can stun the ball only during a
 * dash. OnEnable, while a player ball exists, orients it after 1 s and starts dashes at 2 s,
 * repeating every 2.4 s. Each dash brightens the ghost and moves it moveSpeed units over 0.8 s.
 * When the dash ends, TurnOff dims and disarms it.
 */
using UnityEngine;

public class FloatGhost : MonoBehaviour {

	[SerializeField]
	private float moveSpeed;
	
	[SerializeField]
	private SmoothMoves.BoneAnimation myAnimation;
	
	private Transform myTransform, originalTransform;
	private bool isDangerous;
	private bool isDashing;
	
	void Start(){
		myTransform = transform;
	}
	
	void OnEnable(){
		if(TheGame.instance.playerBall){
			Invoke("Orient", 1.0f);
			InvokeRepeating("StartMoving", 2.0f, 2.4f);
		}
	}
	
	void Orient(){
		// A ghost right of center dashes left with negative x scale; one on the left dashes right.
		if(transform.position.x > 0){
			moveSpeed = Mathf.Abs(moveSpeed) * -1;
			transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
		}
		else{
			moveSpeed = Mathf.Abs(moveSpeed);
			transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
		}
	}
	
	void OnDisable(){
		CancelInvoke("StartMoving");
	}
	
	void StartMoving(){
		isDangerous = true;
		isDashing = true;
		myAnimation.gameObject.renderer.material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		myAnimation.Play("floating");
		MusicManager.instance.PlayFloatyGhost();
		// Here moveSpeed is a distance per dash; 0.8 s of movement in a 2.4 s cycle leaves the
		// ghost dimmed for 1.6 s between dashes.
		iTween.MoveBy(gameObject, iTween.Hash("name", "ghost", "x", moveSpeed, "time", 0.8f, "delay", 0f, "easeType", "easeInOutCubic", "oncomplete", "TurnOff"));
	}
	
	void TurnOff(){
		myAnimation.gameObject.renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		isDangerous = false;
		isDashing = false;
	}
	
	void OnTriggerStay(Collider ball){
		if(ball.tag == "Ball"){
			if(isDangerous){
				ball.gameObject.GetComponent<BallControl>().Stun();
				// One stun per pass, and leaving the trigger during the dash rearms it.
				isDangerous = false;
			}
		}
	}
	
	void OnTriggerExit(Collider ball){
		if(ball.tag == "Ball"){
			if(!isDangerous && isDashing){
				isDangerous = true;
			}
		}
	}
}
