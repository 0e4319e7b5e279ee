/*
 * Moves its object along world y by TheGame.gameSpeed each physics step, and wraps background
 * planes that reach y = 16 through Wrap.
 */
using UnityEngine;

public class Mover : MonoBehaviour {
	
	private Transform myTransform;
	
	// Use this for initialization
	void Start () {
		myTransform = transform;
	}
	
	void FixedUpdate(){
		myTransform.Translate(0, TheGame.instance.gameSpeed, 0, Space.World);
		
		if(tag == "BackgroundPlane"){
			if(myTransform.position.y >= 16f){
				GetComponent<Wrap>().WrapBG();
			}
		}
	}
}
