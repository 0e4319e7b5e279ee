/*
 * Each enable shifts x by a random amount within ±xRange after 0.1 s; the shift is relative to the
 * current x, so shifts from repeated enables add up.
 */
using UnityEngine;

public class RandomPosition : MonoBehaviour {

	[SerializeField]
	private float xRange;
	
	// Use this for initialization
	void Start () {
	}
	
	void OnEnable () {
		Invoke("RandomPos", 0.1f);
	}
	
	void RandomPos(){
		float rand = Random.Range(-xRange, xRange);
		transform.position = new Vector3(transform.position.x + rand, transform.position.y, transform.position.z);
	}
}
