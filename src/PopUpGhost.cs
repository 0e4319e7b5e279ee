/*
 * Makes a hidden ghost pop up with a puff, a laugh and an animation when activated, stunning the
 * ball and setting its facing scale. OnEnable resets it to the hidden clip while in game.
 */
using UnityEngine;

public class PopUpGhost : MonoBehaviour {
	
	[SerializeField]
	private SmoothMoves.BoneAnimation ghost;

	[SerializeField]
	private ParticleSystem poof;
	
	private Transform myTransform;
	
	// Use this for initialization
	void Start () {
		myTransform = transform;
	}
	
	void OnEnable(){
		if(TheGame.instance.inGame){
			ghost.Play("off");
		}
	}
	
	private void Activate(){
		poof.Play();
		MusicManager.instance.PlayPopUpGhostLaugh();
		ghost.CrossFade("popup");
		TheGame.instance.playerBall.GetComponent<BallControl>().Stun();
		// The ball's x scale becomes 1 when "ball right of ghost" equals facingRight, and -1
		// otherwise; e.g. a ball right of the ghost that is not facing right gets -1.
		if(TheGame.instance.playerBall.transform.position.x > myTransform.position.x){
			if(TheGame.instance.playerBall.GetComponent<BallControl>().facingRight){
				TheGame.instance.playerBall.localScale = new Vector3(1, 1, 1);
			}
			else{
				TheGame.instance.playerBall.localScale = new Vector3(-1, 1, 1);
			}
		}
		else{
			if(TheGame.instance.playerBall.GetComponent<BallControl>().facingRight){
				TheGame.instance.playerBall.localScale = new Vector3(-1, 1, 1);
			}
			else{
				TheGame.instance.playerBall.localScale = new Vector3(1, 1, 1);
			}
		}
	}
}
