/*
 * Keeps two background panels leapfrogging as they scroll, and gives them the current zone's
 * material. Reset returns a panel to its start position and hides its children.
 */
using UnityEngine;

public class Wrap : MonoBehaviour {

	[SerializeField]
	private Material[] backgrounds;
	[SerializeField]
	private Transform otherPanel;
	
	private Transform myTransform;
	private Vector3 originalPosition;
	
	void Start () {
		myTransform = transform;
		originalPosition = myTransform.position;
	}
	
	public void Reset(){
		transform.position = originalPosition;
		renderer.material = backgrounds[TheGame.instance.curZone];
		foreach(Transform child in myTransform){
			child.gameObject.SetActiveRecursively(false);
		}
	}
	
	public void ChangeZone(){
		renderer.material = backgrounds[TheGame.instance.curZone];
	}
	
	public void WrapBG(){
		// Places this panel one panel height below the other, overlapping by 0.1, at fixed x 0.4;
		// e.g. the other panel at y 4 with height 10 gives y -5.9.
		myTransform.position = new Vector3(.4f, otherPanel.transform.position.y - renderer.bounds.size.y + 0.1f, myTransform.position.z);
		renderer.material = backgrounds[TheGame.instance.curZone];
		// Only zone 5 shows the child decorations, each playing a random brick clip.
		if(TheGame.instance.curZone == 5){
			foreach(Transform child in myTransform){
				child.gameObject.SetActiveRecursively(true);
				child.GetComponent<RandomAnimation>().SetRandomAnimation("bricks", 5);
			}
		}
	}
}
