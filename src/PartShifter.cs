/*
 * Slides this object sideways once the player climbs near it, and keeps it moving for the rest of
 * the scene.
 */
using UnityEngine;

public class PartShifter : MonoBehaviour {

	public int direction = 1;

    public float moveDistance = 2;
    private float speed = 1;

    private bool hit = false;
    private float heightDifference = 8;

    private Vector2 startPosition;

    private Transform player;
    private PlayerD p;
	// Use this for initialization
	void Start ()
	{
        heightDifference *= Constants.scaleFactor;
        speed *= Constants.scaleFactor;
        moveDistance *= Constants.scaleFactor;
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		p = player.gameObject.GetComponent<PlayerD> ();
		startPosition = transform.position;
	}

    // Update is called once per frame
    void Update()
    {
        // With scaleFactor 1 and this object at y 10, movement starts once the player passes y 2;
        // direction 1 moves right, -1 left.
        if (player.position.y > transform.position.y - heightDifference)
        {
            transform.Translate(Vector3.right * direction * speed * Time.deltaTime);
        }
    }
}
