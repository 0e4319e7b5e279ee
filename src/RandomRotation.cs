using UnityEngine;

public class RandomRotation : MonoBehaviour {

	[SerializeField]
	private float minAngle, maxAngle;
	
	private Transform myTransform;
	
	// Use this for initialization
	void Start () {
		myTransform = transform;
	}
	
	void OnEnable () {
		SetRandomRotation();
	}
	
	void SetRandomRotation(){
        float zRotation = Random.Range(minAngle, maxAngle);
        // Uses transform directly because OnEnable runs before Start sets myTransform. The x and y
        // rotation reset to 0.
        transform.eulerAngles = new Vector3(0, 0, zRotation);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
