// Stand-in for the NGUI plug-in's UISprite and UISlicedSprite: hold the sprite's name and colour; there is no renderer.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UISlicedSprite : UISprite
{
	public Color color = new Color(1f, 1f, 1f, 1f);
}
