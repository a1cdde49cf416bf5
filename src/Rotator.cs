using UnityEngine;

public class Rotator : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Turns one degree per frame, so speed follows frame rate.
        transform.Rotate(0, 0, 1);
	}
}
