/*
 * Makes a light pulse without end: each cycle picks a random step of 0.1–0.3, grows by it, then
 * shrinks by the same amount. The phases are flickerSpeed seconds apart, so one cycle takes three
 * times flickerSpeed.
 */
using UnityEngine;

public class Flicker : MonoBehaviour {

	[SerializeField]
	private float flickerSpeed;
	
	private Transform myTransform;
	private float flickerAmount;
	
	// Use this for initialization
	void Start () {
		myTransform = transform;
		StartFlicker();
	}
	
	void StartFlicker(){
		flickerAmount = Random.Range(0.1f, 0.3f);
		Invoke("FlickerUp", flickerSpeed);
	}
	
	void FlickerUp(){
		// Scales of 1.5 or less are left alone, yet the timer cycle keeps running.
		if(myTransform.localScale.x > 1.5f){
			myTransform.localScale = new Vector3(myTransform.localScale.x + flickerAmount, myTransform.localScale.y + flickerAmount, myTransform.localScale.z);
		}
		Invoke("FlickerDown", flickerSpeed);
	}
	
	void FlickerDown(){
		if(myTransform.localScale.x > 1.5f){
			myTransform.localScale = new Vector3(myTransform.localScale.x - flickerAmount, myTransform.localScale.y - flickerAmount, myTransform.localScale.z);
		}
		Invoke("StartFlicker", flickerSpeed);

	}
}
