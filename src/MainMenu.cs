/*
 * Sends first-time players to the Help scene, otherwise stretches this object to fit the screen
 * and forwards taps to whatever they hit.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	private float initLeft = -3.6f;
	private float initBottom = -5.48f;

	private Vector3 bottomLeft;

	// Use this for initialization
	void Start ()
	{
		// HelpScreen sets the Introduced key on its first tap, which ends these redirects.
		if (!PlayerPrefs.HasKey ("Introduced") && GameObject.FindGameObjectWithTag("Help") == null)
		{
			Application.LoadLevel ("Help");
			return;
		}
		Scale ();
		Destroy(GameObject.Find ("Quad"));
	}
	
	// Update is called once per frame
	void Update ()
	{
		TryClick ();
	}

	void Scale ()
	{
		bottomLeft = new Vector3 ();

		RaycastHit hit;
		Ray landingRay = Camera.main.ViewportPointToRay (new Vector3 (0f, 0f, 0f));
		if (Physics.Raycast (landingRay, out hit, 100f, 256))
		{ // Layer Mask 2^8, Quad for background! 
			bottomLeft = hit.point;
		}

		// Scales by the ratio of the measured corner to the design-time corner; for example a hit
		// at x -7.2 against initLeft -3.6 doubles the x scale.
		transform.localScale = new Vector3 (transform.localScale.x * bottomLeft.x / initLeft, transform.localScale.y * bottomLeft.y / initBottom, 1f);
	}

	void TryClick ()
	{
		if (Input.GetMouseButtonDown (0))
		{
			RaycastHit hit = new RaycastHit ();

			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

			if (Physics.Raycast (ray, out hit, 100))
			{ // Send messages to hit GameObject
				// DontRequireReceiver lets taps on objects without a Clicked method pass silently,
				// while a MyMenuItem loads its option scene.
				hit.transform.SendMessage ("Clicked", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
