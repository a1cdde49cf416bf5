/*
 * On start, creates the sibling Animation component, then advances it through Perform every frame.
 */
using UnityEngine;

public class AnimationPerformer : MonoBehaviour {
	private Animation animation;
	public bool ender;
	private float starTime;
	private float frameTime = 0.1f;

	public bool active;
	private bool initialized;
	public int frames;

	void Start () {
		animation = GetComponent<Animation>();
		animation.Create();
	}
	
	void Update () {
		if(!initialized)
			starTime = Time.time;

		animation.Perform ();
	}

}
