/*
 * Alternates two Doge fliers, starting with Doge1. After each flight ends it waits spawnWaitTime
 * seconds before launching the other one. Reset delays the first launch by twice the wait, 14
 * seconds.
 */
using UnityEngine;

public class Doges : MonoBehaviour {
	private Doge doge1;
	private Doge doge2;
	private float spawnWaitTime = 7f;
	private float spawnTime;
	private int lastWent = 2;
	private bool ready = true;
	private Doge currentDoge;

	public void Create (Vector2 bottomLeft){
		foreach(Transform child in transform){
			if(child.name == "Doge1"){
				doge1 = child.gameObject.GetComponent<Doge>();
				doge1.Create(bottomLeft);
			} else if (child.name == "Doge2"){
				doge2 = child.gameObject.GetComponent<Doge>();
				doge2.Create(bottomLeft);
			}
		}

		DogeWords.Create();
		// Starts as doge2 so the Enabled check in Perform has a target before the first launch.
		currentDoge = doge2;
		Reset ();
	}

	public void Perform () {
		// When the running flight ends, this schedules the next launch once. Setting ready stops
		// it from being rescheduled until LoadDoge clears it.
		if (!currentDoge.Enabled () && !ready) {
			spawnTime = Time.time + spawnWaitTime;
			ready = true;
		} 
		if(ready) {
			if(Time.time > spawnTime) {
				LoadDoge();
				ready = false;
			}
		} else {
			currentDoge.Perform();
		}
	}

	private void LoadDoge() {
		if(lastWent == 2) {
			doge1.Begin ();
			lastWent = 1;
			currentDoge = doge1;
		} else {
			doge2.Begin ();
			lastWent = 2;
			currentDoge = doge2;
		}
	}

	public void Begin() {
		Reset ();
	}

	public void Reset() {
		spawnTime = Time.time + 2 * spawnWaitTime;
		ready = true;
		doge1.Reset ();
		doge2.Reset ();
	}

}
