/*
 * Checks every frame whether Escape was pressed, but takes no action on it.
 */
using UnityEngine;

public class AndroidBack : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))  {
		}
	}
}
