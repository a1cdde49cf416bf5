using UnityEngine;

/// <summary>
/// Publishes the scene's Score component through a static field; it stays null until this Start has
/// run.
/// </summary>
public class LevelHolder : MonoBehaviour
{
	public static Score score;

	// Use this for initialization
	void Start ()
	{
		score = GameObject.Find ("Score").GetComponent<Score> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
