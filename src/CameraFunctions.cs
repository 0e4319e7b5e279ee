using UnityEngine;

public class CameraFunctions : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// The body is empty, so calling ShowBalls has no effect.
	/// </summary>
	public void ShowBalls(){
		
	}
}
