// Stand-in for the iTween plug-in's iTweenPath: a named list of world points, found by name in the scene.
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	public static Vector3[] GetPath(string requestedName)
	{
		foreach (var p in FindObjectsOfType<iTweenPath>())
			if (string.Equals(p.pathName, requestedName, StringComparison.OrdinalIgnoreCase)) return p.nodes.ToArray();
		Debug.Log("No path with that name exists: " + requestedName);
		return null;
	}
}
