/*
 * Ends the game when the ball's y leaves the poolMin–poolMax band. In game it also plays the death
 * animation and pools the ball; in every case it resets the light and calls GameOver.
 */
using UnityEngine;

public class PlayerPoolable : MonoBehaviour {

	[SerializeField]
	private float poolMax, poolMin;
	
	private Transform myTransform;
	
	// Use this for initialization
	void Start () {
		myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(myTransform.position.y > poolMax || myTransform.position.y < poolMin){
			if(TheGame.instance.inGame){
				TheGame.instance.DeathAnimation();
				ObjectPool.instance.PoolObject(gameObject);
			}

			GetComponent<BallControl>().ResetLightSize();	
			TheGame.instance.GameOver();
		}
	}
}
