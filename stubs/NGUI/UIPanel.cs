// Stand-in for the NGUI plug-in's UIPanel: with no renderer there is nothing to rebuild, so Refresh does nothing.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public void Refresh() { }
}
