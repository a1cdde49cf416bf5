/*
 * When the player enters its trigger, passes this object to the SugarRush component, which is
 * found by tag on start.
 */
using UnityEngine;

public class Collectable : MonoBehaviour {

	private SugarRush sugarRush;
	
	void Start () {
		sugarRush = GameObject.FindGameObjectWithTag("SugarRush").GetComponent<SugarRush>();
	}
	
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D other) {
		if(other.CompareTag ("Player")) {
			sugarRush.Eaten(gameObject);
		}
	}
}
