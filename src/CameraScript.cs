/*
 * Scrolls the camera only upward, keeping it two units above the player. Create finds the Player
 * and resets the camera to the origin.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {

	private Transform player;

	public void Perform () {
		if(player.position.y > transform.position.y-2)
			transform.position += new Vector3(0, player.transform.position.y - transform.position.y + 2);
	}
	
	public void Create () {
		player = GameObject.Find ("Player").transform;
		Reset ();
	}

	public void Reset () {
		transform.position = new Vector3 (0, 0, -10);
	}

}
