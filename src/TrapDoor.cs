/*
 * A trap door that TrapTrigger opens. Open plays the open animation and disables the first
 * BoxCollider found in its hierarchy. Enabling the object again turns on the colliders of children
 * tagged HasCollider, and disabling it while open plays the close animation.
 */
using UnityEngine;

public class TrapDoor : MonoBehaviour {
	
	Transform myTransform;
	[SerializeField]
	private float openAngle;
	[SerializeField]
	private float openSpeed;
	[SerializeField]
	private SmoothMoves.BoneAnimation myAnimation;
	private bool opening;
	
	void OnEnable(){
		
		foreach( Transform child in transform ){
			if(child.tag == "HasCollider"){
          		child.GetComponent<BoxCollider>().enabled = true;
			}
		}
	}
	
	// Use this for initialization
	void Start () {
		myTransform = transform;
		
		opening = false;
	}
	
	void FixedUpdate () {
		
	}
	void OnDisable () {
		if (opening) {
			Close();
		}
	}
	public void Open () {
		opening = true;
		MusicManager.instance.PlayTrapDoorOpen();
		// GetComponentInChildren checks this object before its children, so a BoxCollider here is
		// chosen first.
		myTransform.GetComponentInChildren<BoxCollider>().enabled =false;
		myAnimation.Play("open");
	}
	
	public void Close () {
		opening = false;
		myAnimation.Play("close");
	}
}
