/*
 * Paints each child of this object as one candy slot, numbered from 1 in child order, using the
 * off texture unless the candies table holds 1 for that slot's key. The first enable only hides
 * the object, and every later enable repaints it.
 */
using UnityEngine;

public class CandyGrid : MonoBehaviour {
	
	[SerializeField]
	string myCandyName;
	[SerializeField]
	Texture candyOff;
    [SerializeField]
    GameObject candyTextureReference;
	
	Texture originalTexture;
    bool first = true;
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable () {
        if (first)
        {
            gameObject.SetActiveRecursively(false);
            first = false;
        }
        else
        {
            RefreshCandy();
        }

	}
	
	void RefreshCandy () {
		
		int i = 1;
		foreach( Transform child in gameObject.transform ){
			
			// Child order sets the number, so with myCandyName "jar_2" the third child reads key
			// "jar_2_3".
			string key = myCandyName + "_" + i;
			
			if( (int)DataManager.instance.candies[key] != 1) {
				
				child.gameObject.renderer.material.mainTexture = candyOff;
 				
				foreach( Transform badge in child ){
					badge.gameObject.active = false;	
				}
			}else{
				// The last character of myCandyName picks the set passed to GetCandyTexture, and
				// int.Parse throws if that character is not a digit.
				string subString = myCandyName.Substring(myCandyName.Length -1,1);
				child.gameObject.renderer.material.mainTexture = candyTextureReference.GetComponent<Collect>().GetCandyTexture(int.Parse(subString),i);
					if(TheGame.instance.newCandies.Contains(key)){
						foreach( Transform flash in child ){
							flash.GetComponent<ParticleSystem>().Play ();	
						}						
					}else{
						foreach( Transform glow in child ){
							glow.gameObject.active = false;	
						}
					}
			}
			i++;
		}
		
		
		
		
	}

}
