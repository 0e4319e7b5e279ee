using UnityEngine;

public class WarpBallToTop : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnTriggerEnter (Collider ball)
	{
		Debug.Log ("hit");
		// Any collider entering this trigger is moved to world point (0, 10, 0).
		ball.gameObject.transform.position = new Vector3 (0, 10, 0);
	}
}
