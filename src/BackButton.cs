/*
 * Keeps this object at its starting vertical offset from the main camera, so it scrolls with the
 * view.
 */
using UnityEngine;

public class BackButton : MonoBehaviour {
	private Transform parent;
	private float y;

	void Start () {
		y = transform.position.y;
		parent = GameObject.FindGameObjectWithTag ("MainCamera").transform;
	}

	void Update () {
		transform.position = new Vector2(transform.position.x, parent.position.y + y);
	}
}
