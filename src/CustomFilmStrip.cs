using UnityEngine;

// Does the work
public class CustomFilmStrip : MonoBehaviour {
  
	[SerializeField]
	Transform[] objectCount;
	
	[SerializeField]
	Vector3 startPos = new Vector3(0,0,0);
	[SerializeField]
	float objectSpacing = 5;
	[SerializeField]
	bool autoPan;
	[SerializeField]
	float filmstripSpeed = 5;
	[SerializeField]
	float objectRotationSpeed;
	[SerializeField]
	float filmstripAngle;
	

    float objCountLength;
    Transform[] curObjects;
	float curPos;
	float curTime;
	float objTime;
	GameObject container;
	float curStop;
	float nextStop;
	
	float filmStripTime;
	float easeTime;
	
	
	float curObjRot;
	
	
	// Added so we don't calculate these values each frame
	float objSpacingAbs;
 
    void Awake () {
		
		// Update makes the same checks, so an early return here never reaches the unset container
		// or objects.
		if (objectCount.Length < 1) {
			Debug.LogError("Object count is below one.  Please set the Object Count to at least 1.");
			return;	
		}
		
		for (int i=0; i< objectCount.Length; i++) {
			if (objectCount[i] == null) {
				Debug.LogError("Transform not found, please make sure each tranform input field has a tranform applied.");
				return;	
			}
		}
		
        objSpacingAbs = Mathf.Abs (objectSpacing);
		objCountLength = objectCount.Length;
		container = new GameObject ("filmstrip");
		
		// Create new array based on the length of the transform list
		curObjects = new Transform[(int)objCountLength];
	    
	    for (int i=0; i< objCountLength; i++) {
	        curObjects[i] = (Transform)Instantiate (objectCount[i], new Vector3 (0,0,0), Quaternion.identity);
	        curObjects[i].parent = container.transform;
	    }
	  
		// Create the container and add the copied objects into the parent container
		container.transform.eulerAngles = new Vector3 (0, 0, filmstripAngle);
		container.transform.position = startPos;
		
		// re-position the child objects based on the values we have given in startPos and objectSpacing
	    for (int i=0; i < objCountLength; i++) {
			// With 4 objects spaced 5 apart, this places them at -10, -5, 0 and 5.
			curPos = (i*objSpacingAbs) - ((Mathf.Round(objCountLength/2)) * objSpacingAbs);
			curObjects[i].transform.localPosition = new Vector3(curPos, curObjects[i].transform.localPosition.y , curObjects[i].transform.localPosition.z);
			curObjects[i].transform.localRotation = Quaternion.Euler(new Vector3 (0, 0, -filmstripAngle));
		}
		
		// The strip starts half a strip length in, for example 4 * 5 / 2 = 10.
		curTime = (objCountLength * objSpacingAbs) / 2;
		nextStop = curTime;
		curStop = curTime;
		filmStripTime = objSpacingAbs;
		// easeTime equal to objSpacingAbs marks the strip as idle. Only in that state do
		// MoveForward and MoveBackward start a step.
		easeTime = objSpacingAbs;
        
    }
    void Update () {
		
		if (objectCount.Length < 1) {
			return;	
		}
		
		// Prevent errors if the list of transforms is removed from the filmstrip
		for (int i=0; i< objectCount.Length; i++) {
			if (objectCount[i] == null) {
				return;	
			}
		}
		
		
		// These are applied every frame, so changes to the angle or startPos show up while
		// running.
		container.transform.eulerAngles = new Vector3 (0, 0, filmstripAngle);
		container.transform.position = startPos;
		
		// The automatic panning feature
		if (autoPan == true) {
			// This wraps within one strip length, which is 20 for 4 objects spaced 5 apart.
			curTime = (curTime + Time.deltaTime * filmstripSpeed) % (objCountLength * objSpacingAbs);
			// Adding a full length keeps the value positive even when curTime is negative, so the
			// modulo below does not give negative results.
			objTime = curTime + objCountLength * objSpacingAbs;
			curObjRot += Time.deltaTime * objectRotationSpeed;
			curObjRot = curObjRot % 360;
			
			for (int i=0; i< objCountLength; i++) {
				// Each object sits one spacing after the last, wrapped into the range -L/2 to L/2.
				curPos = (i*objSpacingAbs + objTime) % (objCountLength * objSpacingAbs) - (objCountLength/2) * objSpacingAbs;
				curObjects[i].transform.localPosition = new Vector3(curPos, curObjects[i].transform.localPosition.y , curObjects[i].transform.localPosition.z);
				curObjects[i].transform.localRotation = Quaternion.Euler(new Vector3 (0, 0, -filmstripAngle));
				// localRotation is reset just above, so the spin does not compound. curObjRot
				// advances once each frame, before this loop, and wraps at 360.
				curObjects[i].transform.eulerAngles = new Vector3(curObjects[i].transform.eulerAngles.x, curObjects[i].transform.eulerAngles.y + curObjRot, curObjects[i].transform.eulerAngles.z);
			}
		} else {
			// Manual panning.
			if (Input.GetKeyDown("right")) {
				MoveForward();
			}
			if (Input.GetKeyDown("left")) {
				MoveBackward();

			}
			if (Input.GetKeyDown("up")) {
				MoveForward();
			}
			if (Input.GetKeyDown("down")) {
				MoveBackward();
			}

			curTime = Mathf.Lerp(curStop, nextStop, filmStripTime);
			objTime = curTime + objCountLength * objSpacingAbs;
			curObjRot += Time.deltaTime * objectRotationSpeed;
			curObjRot = curObjRot % 360;
			
			for (int i=0; i< objCountLength; i++) {
				curPos = (i*objSpacingAbs + objTime) % (objCountLength * objSpacingAbs) - (objCountLength/2) * objSpacingAbs;
				curObjects[i].transform.localPosition = new Vector3(curPos, curObjects[i].transform.localPosition.y , curObjects[i].transform.localPosition.z);
				curObjects[i].transform.localRotation = Quaternion.Euler(new Vector3 (0, 0, -filmstripAngle));
				
				// Added object spinner, if you don't want spinning, then set spinspeed to 0;
				curObjects[i].transform.eulerAngles = new Vector3(curObjects[i].transform.eulerAngles.x, curObjects[i].transform.eulerAngles.y + curObjRot, curObjects[i].transform.eulerAngles.z);
			}
			
			// This eases the filmstrip between stops
			if (easeTime >= 1) {
				// Resetting both values to the spacing returns the strip to idle, so the next key
				// press is accepted.
				curStop = nextStop;
				filmStripTime = objSpacingAbs;
				easeTime = objSpacingAbs;
			} else {
				// sign of the filmstripspeed is added in so we can have negative and positive speeds without messing up the filmstrip calculations
				easeTime +=  Mathf.Abs(filmstripSpeed * 0.1f) * 0.05f;
				filmStripTime = Easing (easeTime, 0, 1, 1);
			}
			
			
		}

    }
	
	// This is the function that does the easing.
	float Easing (float easeTime, int easeStart, int easeDelta, int easeDuration) {
		if ((easeTime) < (easeDuration/2)) {
			easeTime = easeTime/easeDuration;
			return (easeDelta*(easeTime)*easeTime + easeStart);
		}
		easeTime = easeTime / easeDuration; 
		// This quadratic ease-out returns 0.75 at 0.5 and 1 at 1.
		return -easeDelta * (easeTime)*((easeTime)-2) + easeStart;
	}
	
	// Updated to push the filmstrip to the left and right in chunks, before it just lerped around
	public void MoveForward () {
		if (easeTime == objSpacingAbs) {
			// curStop sits one spacing behind, so each step covers exactly one spacing.
			nextStop = (curTime + objSpacingAbs) % (objCountLength * objSpacingAbs);
			curStop = nextStop - objSpacingAbs;
			filmStripTime = 0;
			easeTime = 0;
		}
	}
	
	
	// Updated to push the filmstrip to the left and right in chunks, before it just lerped around
	public void MoveBackward () {
		
		if (easeTime == objSpacingAbs) {
			// Here curStop sits one spacing ahead, so the step moves back by one spacing.
			nextStop = (curTime - objSpacingAbs) % (objCountLength * objSpacingAbs);
			curStop = nextStop + objSpacingAbs;
			filmStripTime = 0;
			easeTime = 0;
		}
	}
	 
}
