// Stand-in for the NGUI plug-in's UILabel: holds its text and colour; there is no renderer.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = new Color(1f, 1f, 1f, 1f);
}
