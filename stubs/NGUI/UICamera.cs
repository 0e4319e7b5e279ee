// Stand-in for the NGUI plug-in's UICamera: holds whether several touches are taken at once; touches come from the host.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public bool allowMultiTouch = true;
}
