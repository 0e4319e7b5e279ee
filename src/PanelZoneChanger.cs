/*
 * Applies a zone texture to a panel and the current zone's cap texture to both end caps; curZone
 * must be a valid index into capTextures.
 */
using UnityEngine;

public class PanelZoneChanger : MonoBehaviour {
	
	[SerializeField]
	private Texture[] capTextures;
	[SerializeField]
	private GameObject leftCap, rightCap;
	
	public void SetMaterial(Texture zoneMat){
		renderer.material.mainTexture = zoneMat;
		SetCaps();
	}
	
	void SetCaps(){
		leftCap.renderer.material.mainTexture = capTextures[TheGame.instance.curZone];
		rightCap.renderer.material.mainTexture = capTextures[TheGame.instance.curZone];
	}
}
