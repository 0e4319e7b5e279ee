/*
 * Plays animationName plus a random suffix; integer Random.Range excludes its maximum, so
 * ("bricks", 5) picks bricks1–bricks4.
 */
using UnityEngine;
using SmoothMoves;

public class RandomAnimation : MonoBehaviour {

	[SerializeField]
	private BoneAnimation myAnimation;
	
	public void SetRandomAnimation(string animationName, int numOfAnimations){
		int rand = Random.Range(1, numOfAnimations);
		myAnimation.Play(animationName + rand.ToString());
	}
}
