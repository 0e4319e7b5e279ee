/*
 * Plays full-screen wipe transitions by moving this object along a named iTween path over one
 * second at linear speed. When the move finishes, iTween calls DisableBlocker, which asks TheGame
 * to turn off its touch blocker.
 */
using UnityEngine;

public class ScreenWipes : MonoBehaviour
{
	#region vars
	
	Transform myTransform;
	
	#endregion
	
	// Use this for initialization
	void Start ()
	{
		myTransform = transform;
	}
	
	public void SwipeRight ()
	{
		// The diagonal wipes tilt the object 45 degrees around z, and SwipeDown resets the tilt to
		// 0. Start must have cached myTransform before any swipe.
		myTransform.eulerAngles = new Vector3 (0, 0, 45);
		iTween.MoveTo (gameObject, iTween.Hash ("path", iTweenPath.GetPath ("wipe1"),
                               "movetopath", false,
                               "time", 1f,
                               "easetype", "linear", "oncomplete","DisableBlocker"));
	}

	void DisableBlocker ()
	{
		Debug.Log ("blocker disabled");
		TheGame.instance.DisableTouchBlocker ();
	}
	
	public void SwipeLeft ()
	{
		myTransform.eulerAngles = new Vector3 (0, 0, 45);
		iTween.MoveTo (gameObject, iTween.Hash ("path", iTweenPath.GetPath ("wipe2"),
                                   "movetopath", false,
                                   "time", 1f,
                                   "easetype", "linear", "oncomplete","DisableBlocker"));
	}
	
	public void SwipeDown ()
	{
		myTransform.eulerAngles = new Vector3 (0, 0, 0);
		iTween.MoveTo (gameObject, iTween.Hash ("path", iTweenPath.GetPath ("wipedown"),
                               "movetopath", false,
                               "time", 1f,
                               "easetype", "linear", "oncomplete","DisableBlocker"));
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
