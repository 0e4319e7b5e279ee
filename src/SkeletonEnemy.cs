/*
 * A walking hazard. While enabled it starts a walk every 2.3 seconds as two iTween moves along x,
 * of 0.2 and then 0.5 units, and it stays dangerous until the second move finishes. Touching the
 * ball while dangerous stuns it once, and the hazard rearms when the ball leaves.
 */
using UnityEngine;

public class SkeletonEnemy : MonoBehaviour {
	
	Transform myTransform;
	private Transform originalTransform;
	bool isDangerous;
	
	[SerializeField]
	SmoothMoves.BoneAnimation myAnimation;
	
	// Use this for initialization
	void Start () {
		myTransform = transform;
	}
	void OnEnable()
	{
        InvokeRepeating("StartMoving", 2.3f, 2.3f);
	}
	void OnDisable(){
		// Cancelling here keeps a later re-enable from stacking a second repeating schedule.
		CancelInvoke ("StartMoving");
	}
	void StartMoving() {
        isDangerous = true;
        myAnimation.Play("walk");
        iTween.MoveBy(gameObject, iTween.Hash("name", "skeleton", "x", 0.2f, "time", 0.53f, "delay", 0.5f, "easeType", "easeInOutCubic"));
        // This move starts at 0.73 s and lasts 0.83 s, so it ends at 1.56 s, before the next call
        // at 2.3 s.
        iTween.MoveBy(gameObject, iTween.Hash("name", "skeleton2", "x", 0.5f, "time", 0.83f, "delay", 0.73f, "easeType", "easeInOutCubic", "oncomplete", "TurnOff"));
	}
	void TurnOff(){
        MusicManager.instance.PlaySkeletonDrop();
		isDangerous = false;
	}
	void OnTriggerStay(Collider ball)
	{
		
		if (ball.tag == "Ball" && isDangerous) {
			ball.gameObject.GetComponent<BallControl>().Stun();
			isDangerous = false;
		}
	}
	void OnTriggerExit(Collider ball){
		if (ball.tag == "Ball" && !isDangerous) {
			isDangerous = true;
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
