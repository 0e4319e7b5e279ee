/*
 * While enabled, shrinks a light's x and y scale by dimAmount every dimSpeed seconds, then
 * collapses it to zero once x drops below 1.5.
 */
using UnityEngine;

public class Dimmer : MonoBehaviour {
	[SerializeField]
	private float dimSpeed, dimAmount;
	
	private Transform myTransform;
	
	void OnEnable(){
		InvokeRepeating("DimLight", dimSpeed, dimSpeed);
		myTransform = transform;
	}
	
	void OnDisable(){
		CancelInvoke("DimLight");
	}
	
	void DimLight(){
		if(myTransform.localScale.x > 1.5f){
			myTransform.localScale = new Vector3(myTransform.localScale.x - dimAmount, myTransform.localScale.y - dimAmount, myTransform.localScale.z);
		}
		else if(myTransform.localScale.x < 1.5f){
			myTransform.localScale = Vector3.zero;
		}
	}
}
