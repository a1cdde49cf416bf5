/*
 * Moves a missile toward the player while it has a clear line of sight, and otherwise along a
 * queue of waypoints. Create must run before Perform, since it caches the player and the Animation
 * that Perform drives.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class Missile : MonoBehaviour
{
	private float speed = 1f;

	private Transform player;
	private Animation animation;

	private Queue<Vector2> queue = new Queue<Vector2> ();

	private Vector2 chasePoint = new Vector2 ();


	// Use this for initialization
	void Start ()
	{

	}

	public void Perform ()
	{
		Chase ();
		animation.Perform ();
	}

	public void Reset ()
	{
		transform.position = new Vector2 (0, 0);
	}

	public void Create (Transform player)
	{
		this.player = player;

		animation = GetComponent<Animation> ();
		animation.Create ();
	}

	public void Enqueue (Queue<Vector2> newDots)
	{
		while (newDots.Count > 0)
		{
			queue.Enqueue (newDots.Dequeue ());
		}
	}

	void Chase ()
	{
		if (!ChasePlayer ())
		{ // No player in path
			ChasePoint ();
		}
	}

	bool ChasePoint ()
	{
		if (queue.Count == 0)
		{
			return false;
		}

		// A waypoint is dropped once the missile is within 0.5 units of it, so the next call heads
		// for the following one.
		if (ChaseTo (queue.Peek ()).magnitude < 0.5f)
		{ // Arrived at Destination
			queue.Dequeue ();
		} 

		return true;
	}


	Vector2 ChaseTo (Vector2 point)
	{
		Vector2 direction = point - (Vector2)transform.position;
		Vector2 dir = direction.normalized;
		// Scales the direction so its y part is 1; for (3,4) the unit vector (0.6,0.8) becomes
		// (0.75,1).
		dir *= 1 / dir.y;

		float angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;

		transform.rotation = Quaternion.AngleAxis (angle, Vector3.forward);
		transform.Translate (dir * Time.smoothDeltaTime);

		return direction;
	}

	bool ChasePlayer ()
	{
		Vector2 direction = player.position - transform.position;

		// Casts only against layers 8 and 9, so the player counts as seen just when nothing on
		// those layers lies in front of it.
		RaycastHit2D hit = Physics2D.Raycast (transform.position, direction, direction.magnitude, 1 << 8 | 1 << 9);
		GameObject g = hit.collider.gameObject;


		if (g.CompareTag ("Player"))
		{
			ChaseTo (player.position);
			return true;    
		}

		return false;
	}
}
