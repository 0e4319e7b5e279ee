/*
 * At startup, sets orthographic size 6 when the camera aspect is below 0.6.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {

	float defaultRatio = 0.6666667f;

	void Awake() {
        if(camera.aspect < 0.6f) {
            camera.orthographicSize = 6;
        }
	}
}
