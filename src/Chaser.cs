/*
 * Component whose Start and Update do nothing.
 */
using UnityEngine;

public class Chaser : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
