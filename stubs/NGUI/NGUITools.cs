// Stand-in for the NGUI plug-in's NGUITools: SetActive sets an object and all its children.
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) => go.SetActiveRecursively(state);
}
