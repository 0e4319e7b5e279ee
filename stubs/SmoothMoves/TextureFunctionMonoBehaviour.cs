// Stand-in for the SmoothMoves plug-in's TextureFunctionMonoBehaviour and TextureSearchReplace: the list of
// texture entries that BoneAnimation.ReplaceBoneTexture takes.
using System.Collections.Generic;
using UnityEngine;

namespace SmoothMoves
{
	[System.Serializable]
	public class TextureSearchReplace
	{
		public Texture replaceTexture;
	}

	public class TextureFunctionMonoBehaviour : MonoBehaviour
	{
		public List<TextureSearchReplace> textureSearchReplaceList = new List<TextureSearchReplace>();
	}
}
