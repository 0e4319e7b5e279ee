// Stand-in for the iTween plug-in: MoveBy and MoveTo as a component that moves its object linearly on game time
// (ease types are accepted and ignored), then sends "oncomplete" and removes itself.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public string tweenName;
	public float time = 1f, delay;
	/// <summary>"none", "loop" or "pingpong".</summary>
	public string loopType = "none";
	public string oncomplete;
	Vector3[] points;   // the motion: offsets for MoveBy (from zero), world points for MoveTo
	Vector3? last;      // the point reached last frame; unset for MoveTo until it starts, so it first jumps onto the path
	float elapsed;
	const float Slack = 1e-4f;  // so that sums of 0.02 s frames that fall a rounding error short still count

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveBy(GameObject target, Hashtable args) =>
		Launch(target, args, new[] { Vector3.zero, new Vector3(Get(args, "x", 0f), Get(args, "y", 0f), Get(args, "z", 0f)) }, Vector3.zero);

	public static void MoveTo(GameObject target, Hashtable args)
	{
		if (args["path"] is Vector3[] path && path.Length > 0) Launch(target, args, path, null);
		else Debug.LogError("iTween.MoveTo: no path given");
	}

	public static void Stop(GameObject target)
	{
		foreach (var t in target.GetComponents<iTween>()) Remove(t);
	}

	public static void StopByName(string name)
	{
		if (name == null) return;
		foreach (var t in FindObjectsOfType<iTween>())
			if (t.tweenName == name) Remove(t);
	}

	// Disabled as well, so that a tween stopped during this frame's updates does not move once more.
	static void Remove(iTween t) { t.enabled = false; t.gameObject.RemoveComponent(t); }

	static void Launch(GameObject target, Hashtable args, Vector3[] points, Vector3? start)
	{
		var t = target.AddComponent<iTween>();
		t.points = points;
		t.last = start;
		t.tweenName = args["name"] as string;
		t.time = Get(args, "time", 1f);
		t.delay = Get(args, "delay", 0f);
		t.loopType = (args["looptype"]?.ToString() ?? "none").ToLowerInvariant();
		t.oncomplete = args["oncomplete"] as string;
	}

	static float Get(Hashtable args, string key, float otherwise) => args[key] == null ? otherwise : Convert.ToSingle(args[key]);

	// The point of the path at progress p (0..1), each stretch between nodes taking an equal share of the time.
	Vector3 At(float p)
	{
		int n = points.Length - 1;
		if (n == 0) return points[0];
		float f = p * n;
		int i = Math.Min((int)f, n - 1);
		return Vector3.Lerp(points[i], points[i + 1], f - i);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay - Slack) return;
		float p = time > 0f ? (elapsed - delay + Slack) / time : 1f;
		bool done = false;
		if (loopType == "loop") p %= 1f;
		else if (loopType == "pingpong") { p %= 2f; if (p > 1f) p = 2f - p; }
		else if (p >= 1f) { p = 1f; done = true; }
		Vector3 now = At(p);
		transform.position += now - (last ?? transform.position);
		last = now;
		if (!done) return;
		Remove(this);
		if (oncomplete != null) gameObject.SendMessage(oncomplete);
	}
}
