using UnityEngine;

public class FormationHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Affects only direct children named exactly Wall, each needing a BoxCollider. EndGhostMode
	/// turns them back on.
	/// </summary>
	public void GhostMode(){
		foreach(Transform child in transform){
			if(child.name == "Wall"){
				child.GetComponent<BoxCollider>().enabled = false;
			}
		}
	}
	
	public void EndGhostMode(){
		foreach(Transform child in transform){
			if(child.name == "Wall"){
				child.GetComponent<BoxCollider>().enabled = true;
			}
		}
	}
}
