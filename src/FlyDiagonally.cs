/*
 * Moves a sprite diagonally up and to the right on each Perform call. Whenever it leaves view
 * after having entered it, it is placed back at twice the offset bottom-left spawn point.
 */
using UnityEngine;

public class FlyDiagonally : MonoBehaviour {
	private bool enabled = false;
	private bool flyingIn;

	private Vector2 spawnBottomLeft = new Vector2();
	public int direction = 1;

 	public void Create(Vector2 bottomLeft){
		spawnBottomLeft.x = bottomLeft.x + renderer.bounds.size.x/2;
		spawnBottomLeft.y = bottomLeft.y + renderer.bounds.size.y/2;
		spawnBottomLeft *= direction;
		enabled = true;
		Spawn ();
	}

	public void Perform () {
		// flyingIn keeps a spawn point outside the view from triggering another respawn before the
		// sprite first appears.
		if(flyingIn) {
			if(renderer.isVisible) {
				flyingIn = false;
			}
		} else if(!renderer.isVisible) {
			Spawn();
		}
		Move ();
	}

	public void Reset() {
		Spawn();
	}

	private void Move() {
		transform.Translate(new Vector2(2f, 1f) * Time.smoothDeltaTime);
	}
	
	private void Enable(){
		if(!enabled)
			return;
		Spawn ();
	}

	private void Spawn() {
		transform.localPosition = spawnBottomLeft * 2;
		flyingIn = true;
	}
}
