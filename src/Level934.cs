/*
 * When the player enters this object's trigger, the 934Wall object slides right at one unit per
 * second; once the player drops below y 20 the wall snaps back to x 0 and stops.
 */
using UnityEngine;

public class Level934 : MonoBehaviour
{
	private bool hit;
	private Transform player;
	private Transform endWall;

	// Use this for initialization
	void Start ()
	{
		endWall = GameObject.Find ("934Wall").transform;
		player = GameObject.FindGameObjectWithTag ("Player").transform;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (player.position.y < 20 && hit)
		{
			endWall.position = new Vector2 (0, endWall.position.y);
			hit = false;
		}

		if (hit)
		{
			endWall.transform.Translate (Vector3.right * Time.deltaTime);
		}
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.CompareTag ("Player"))
		{
			hit = true;
		}
	}
}
