/*
 * Flies a sprite diagonally in the given direction, with a flashing text child. Doges calls Create
 * once, then Begin to launch a flight and Perform each frame. It polls Enabled to learn when the
 * flight has ended.
 */
using UnityEngine;

public class Doge : MonoBehaviour {
	private bool enabled = false;
	private bool flyingIn;

	private Vector2 spawnBottomLeft = new Vector2();
	public int direction;
	private float offScreen;

	private FlashingText flashingText;

	public void Create(Vector2 bottomLeft){
		spawnBottomLeft.x = bottomLeft.x + renderer.bounds.size.x/2;
		spawnBottomLeft.y = bottomLeft.y + renderer.bounds.size.y/2;
		spawnBottomLeft.x *= direction;
		// The x beyond which the flight ends: two sprite widths past -bottomLeft.x, the right edge
		// for a view centred on x=0, mirrored by direction.
		offScreen = -bottomLeft.x + 2 * renderer.bounds.size.x;
		offScreen *= direction;

		enabled = true;

		foreach(Transform child in transform){
			if(child.name == "DogeText1" || child.name == "DogeText2"){
				flashingText = child.gameObject.GetComponent<FlashingText>();
				flashingText.Create();
				break;
			}
		}

		Reset ();
	}

	public void Perform () {
		flashingText.Perform();
		FlyDiagonally ();
	}

	private void FlyDiagonally() {
		// Exit checks start only after the sprite has become visible, so the off-screen spawn
		// point does not end the flight at once.
		if(flyingIn) {
			if(renderer.isVisible) {
				flyingIn = false;
			}
		} else if(transform.position.x > offScreen && direction == 1){
			enabled = false;
		} else if(transform.position.x < offScreen && direction == -1){
			enabled = false;
		}
		Move ();
	}

	public void Reset() {
		enabled = false;
		transform.localPosition = new Vector2();
		Spawn();
	}

	private void Move() {
		transform.Translate(new Vector2(2f * direction, 1f) * Time.smoothDeltaTime);
	}

	public void Begin() {
		Reset();
		flashingText.Begin ();
		enabled = true;
	}

	private void Spawn() {
		transform.localPosition = spawnBottomLeft * 2;
		flyingIn = true;
	}

	public bool Enabled() {
		return enabled;
	}

}
