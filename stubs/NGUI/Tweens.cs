// Stand-in for the NGUI plug-in's TweenPosition and TweenScale: Play jumps at once to `to` (forward) or back to `from`.
using UnityEngine;

public class TweenPosition : MonoBehaviour
{
	public Vector3 from, to;
	public void Play(bool forward) => transform.localPosition = forward ? to : from;
}

public class TweenScale : MonoBehaviour
{
	public Vector3 from, to;
	public void Play(bool forward) => transform.localScale = forward ? to : from;
}
