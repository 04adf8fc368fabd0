using UnityEngine;

public class RotateCars : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Per frame, not per second: at 60 fps this is 36 degrees a second.
		transform.Rotate (0, -0.6f, 0);
	}
}
