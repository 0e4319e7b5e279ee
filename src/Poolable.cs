/*
 * Returns its object to the pool once its y rises above poolHeight, 12 by default.
 */
using UnityEngine;

public class Poolable : MonoBehaviour {
	
	[SerializeField]
	private float poolHeight = 12;
	
	private Transform myTransform;
	
	// Use this for initialization
	void Start () {
		myTransform = transform;
	}
	
	void Update () {
		if(myTransform.position.y > poolHeight){
			ObjectPool.instance.PoolObject(gameObject);
		}
	}

}
