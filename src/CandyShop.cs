/*
 * Hides itself on the first Awake, then shows the back button that fits the screen it was opened
 * from. FromMainMenu shows MenuBackBtn and hides EndGameBackBtn, and FromEndScreen does the
 * reverse.
 */
using UnityEngine;

public class CandyShop : MonoBehaviour
{
    bool first = true;
    // Use this for initialization
    void Awake()
    {
        if (first)
        {
            gameObject.SetActiveRecursively(false);
            first = false;
        }
    }
    public void FromMainMenu()
    {
		
		// Only direct children are matched by name, and other children are left as they are.
		foreach (Transform child in transform) {
			if(child.name == "EndGameBackBtn") {
				NGUITools.SetActive(child.gameObject, false);
			} else if ( child.name == "MenuBackBtn" ) {
				NGUITools.SetActive(child.gameObject, true);
			}
				
			
		}
		
		
    }
    public void FromEndScreen()
    {
		
		foreach (Transform child in transform) {
			if(child.name == "MenuBackBtn") {
				NGUITools.SetActive(child.gameObject, false);
			} else if ( child.name == "EndGameBackBtn" ) {
				NGUITools.SetActive(child.gameObject, true);
			}
				
			
		}
    }
}
