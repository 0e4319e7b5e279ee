using UnityEngine;
using SmoothMoves;

public class SelfRandomAnimation : MonoBehaviour {
	
	[SerializeField]
	private BoneAnimation myAnimation;

	// Use this for initialization
	void Start () {
		
	}
	
	public void SetShelf(){
		// The int Random.Range excludes 3, so this plays bookshelve1 or bookshelve2.
		string shelfName = "bookshelve" + Random.Range(1, 3).ToString();
		print("selecting shelf type: " + shelfName);
		myAnimation.Play(shelfName);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
