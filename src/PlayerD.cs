/*
 * Moves the player character in one of two modes: mode 0 climbs and strafes toward the pressed
 * side of the screen with a mirrored animation and trail, while mode 1 plays an intro and then
 * steers by tilting. Create must run before Perform, which does each frame's work. Trigger
 * callbacks only set flags and timestamps for bounces, slowing and death, which Perform later acts
 * on.
 */
using UnityEngine;

public class PlayerD : MonoBehaviour
{
	/// <summary>
	/// Multiplies mode 1 movement only; mode 0 and bounce movement ignore it, and Reset sets it
	/// back to 1.
	/// </summary>
	private float bonusSpeed = 1;

	private Animation animation;
	private Animation animationMirror;
	private Animation introAnimation;

	private Vector2 startPosition = new Vector2 (); // Original Position

	/// <summary>
	/// Create multiplies upSpeed by Constants.scaleFactor and overwrites sideSpeed with 1.3 times
	/// that, so with scaleFactor 2 they become 10 and 13.
	/// </summary>
	private float upSpeed = 5;
	private float sideSpeed = 7;

	public int mode = 0;

	private GameObject trail;
	private GameObject body;
	private GameObject legs;
	private TrailRenderer trailRenderer;
	private SpriteRenderer spriteRenderer;
	private Sprite spriteNone;

	public bool dead = false;
	private bool won = false;
	private bool hitBounce = false;
	private bool hitStop = false;
	private float hitMoveX;
	private float hitMoveY;

	/// <summary>
	/// A hit first pushes the player for hitBounceDuration seconds, then freezes it for
	/// hitStopDuration seconds.
	/// </summary>
	private float hitMoveDistance = 0.5f;
	private float hitBounceDuration = 0.5f;
	private float hitBounceStartTime;
	private float hitStopDuration = 0.25f;
	private float hitStopStartTime;

	private bool slowed = false;
	private float slowFactor = 0.5f;
	private float slowStartTime;
	private float slowDurtion = 1f;

	private Vector2 trailPositionNormal = new Vector2 ();
	private Vector2 trailPositionMirror = new Vector2 ();

	private object hitLock = new object ();
	private bool begunStretching = false;
	private bool goingLeft = false;
	private bool startedMoving = false; // For level text
	public bool flipped = false;

	public void Win ()
	{
		won = true;
	}

	public bool StartedMoving ()
	{
		return startedMoving;
	}

	/// <summary>
	/// In mode 1 nothing else runs until the intro has played once; mode 0 has no intro.
	/// </summary>
	public void Perform ()
	{
		if (mode == 1 && !introAnimation.PlayedOnce ())
		{
			introAnimation.Perform ();
			return;
		}

		// Runs once per run, when Perform first gets past the intro; Reset clears the flag so the
		// next run shows the body again.
		if (!begunStretching)
		{
			BeginStretching ();
			begunStretching = true;
		}

		// Timers are updated before moving so a bounce or slow that has just run out no longer
		// affects this frame.
		UpdateHit ();
		UpdateSlow ();
		Move ();
		// Only mode 0 repositions the trail, since only there does Create record the two trail
		// positions.
		if (goingLeft)
		{
			if (mode == 0) {
				trail.transform.localPosition = trailPositionMirror;
			}
			animationMirror.Perform ();
		} else
		{
			if (mode == 0) {
				trail.transform.localPosition = trailPositionNormal;
			}
			animation.Perform ();
		}
	}

	void BeginStretching ()
	{
		if (mode == 1)
			introAnimation.gameObject.SetActive (false);
		body.SetActive (true);
		legs.SetActive (true);
		startedMoving = true;

		trailRenderer.enabled = true;
		trailRenderer.time = 5;
	}

	void MoveCat ()
	{
		Vector2 move = new Vector2 ();

		if (Input.GetMouseButton (0) && !won)
		{
			if (Input.mousePosition.x - Screen.width/2 < 0)
			{
				Rotate(new Vector2(1, 1), -1);
			}
			else
			{
				Rotate(new Vector2(1, -1), 1);
			}
		}

		// Side speed follows the tilt: at a z angle of 30 degrees move.x is -0.5 times sideSpeed
		// times bonusSpeed.
		move.x = bonusSpeed*sideSpeed*-1*Mathf.Sin (transform.rotation.eulerAngles.z*Mathf.Deg2Rad);
		transform.Translate (move*Time.smoothDeltaTime);
		transform.Translate (new Vector2 (0, upSpeed)*Time.smoothDeltaTime*bonusSpeed);
	}

	void Move ()
	{
		if (hitBounce)
		{
			Move (new Vector2 (hitMoveX, hitMoveY));
			return;
		} else if (hitStop)
		{
			return;
		}
		if (mode == 1)
		{
			MoveCat ();
			return;
		}

		int direction = 1;
		Vector2 move = new Vector2 ();
		move.y = upSpeed;
	
		if (!Input.GetMouseButton (0))
		{
			Move (move);	
			return;
		}

		if (Input.mousePosition.x - Screen.width / 2 < 0)
		{
			direction = -1;
		}

		move.x = sideSpeed * direction;

		// Here move.x is plus or minus sideSpeed, so goingLeft follows the pressed half of the
		// screen and selects the mirrored animation.
		if (move.x > 0.5f && goingLeft)
		{
			goingLeft = false;
		} else if (move.x < 0.5f && !goingLeft)
		{
			goingLeft = true;
		}

		Move (move);
	}

	void Move (Vector2 movement)
	{
		if (slowed)
		{
			// Mode 1 steering translates directly in MoveCat, so slowing only affects mode 0 and
			// bounces.
			movement = movement * slowFactor;
		}
		transform.Translate (movement * Time.deltaTime);
	}

	/// <summary>
	/// The scale argument only widens or narrows the trail; mode must be set before this call since
	/// it picks the mirror animation and the intro.
	/// </summary>
	public void Create (float scale)
	{
		animation = GetComponent<Animation> ();
		animation.Create ();

		upSpeed *= Constants.scaleFactor;
		sideSpeed = upSpeed*1.3f;

		animationMirror = gameObject.AddComponent<Animation> ();
		if (mode == 0)
		{
			animationMirror.name = "DogMirror";
			animationMirror.frames = 8;
		} else if (mode == 1)
		{
			animationMirror.name = "LongCat";
			animationMirror.frames = 1;
		}
		animationMirror.Create ();

		if (mode == 1)
		{
			introAnimation = GameObject.Find ("IntroAnimation").GetComponent<Animation> ();
			introAnimation.Create ();
		}

		trail = GameObject.Find ("Trail");
		trailRenderer = trail.GetComponent<TrailRenderer> ();
		trailRenderer.startWidth *= scale;
		trailRenderer.endWidth *= scale;

		body = transform.FindChild ("Body").gameObject;
		body.SetActive (false);

		legs = GameObject.Find ("Legs");
		legs.SetActive (false);

		spriteRenderer = GetComponent<SpriteRenderer> ();
		spriteNone = spriteRenderer.sprite; // The first frame of the animation

		if (mode == 0)
		{
			trailPositionNormal = trail.transform.localPosition;
			trailPositionMirror = new Vector2 (-trailPositionNormal.x, trailPositionNormal.y);
		}

		startPosition = transform.position; // Set to the initial transform position
	}

	void UpdateHit ()
	{
		if (hitBounce)
		{ // If there is a hit bounce, check for its duration
			// For a hit at time 2.0 the bounce lasts until just after 2.5 and the stop until just
			// after 2.75.
			if (Time.time > hitBounceStartTime + hitBounceDuration)
			{  // If bounced for enough time, stop bouncing
				hitBounce = false;
				hitStop = true; // Now there is a hit stop, until overgone
				hitStopStartTime = Time.time;
			}
		} else if (hitStop)
		{
			if (Time.time > hitStopStartTime + hitStopDuration)
			{
				hitStop = false;
			}
		}
	}

	void OnTriggerEnter2D (Collider2D other)
	{   
		if (other.CompareTag ("Obstacle"))
		{
			if (mode == 1)
			{
				dead = true;
			}

			lock (hitLock)
			{
				// Hits during a bounce or stop are ignored, so a second obstacle can't restart the
				// push.
				if (hitBounce || hitStop)
				{
					return;
				}

				hitBounce = true;
				hitBounceStartTime = Time.time;

				// Pushes away on each axis: an obstacle up and to the right gives (-0.5, -0.5),
				// which over the 0.5-second bounce moves 0.25 units each way unless slowed.
				hitMoveX = other.transform.position.x > transform.position.x ? -hitMoveDistance : hitMoveDistance;
				hitMoveY = other.transform.position.y > transform.position.y ? -hitMoveDistance : hitMoveDistance;
			}
		} else if (other.CompareTag ("Missile"))
		{
			dead = true;
		} else if (other.CompareTag ("Cloud"))
		{
			if (mode == 1)
			{
				dead = true;
			}
			// Entering another cloud while already slowed doesn't extend the slow.
			if (!slowed)
			{
				slowed = true;
				slowStartTime = Time.time;
			}
		} else if (other.CompareTag ("Collectable"))
		{

		}
	}

	void OnTriggerExit2D (Collider2D other)
	{
		if (other.CompareTag ("Cloud"))
		{
			slowed = false;
		}
	}

	void UpdateSlow ()
	{
		if (slowed && Time.time > slowStartTime + slowDurtion)
		{
			slowed = false;
		}
	}

	void Rotate (Vector2 dir, int direction)
	{
		float angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
		angle -= transform.rotation.z;

		float currentRotation = transform.rotation.eulerAngles.z;
		if (transform.rotation.eulerAngles.z > 180)
		{
			currentRotation = (360 - currentRotation) * -1;
		}


		// Each side turns by about 5 times 45 degrees per second toward its own side until the
		// tilt reaches 50 degrees; a left press turns counterclockwise.
		if (currentRotation < 50 && direction == -1)
		{
			transform.Rotate (0, 0, angle * Time.deltaTime * 5);
		}

		if (currentRotation > -50 && direction == 1)
		{
			transform.Rotate (0, 0, angle * Time.deltaTime * 5);
		}
	}

	public void Reset ()
	{
		transform.position = startPosition;
		transform.rotation = Quaternion.AngleAxis (0, Vector3.forward);

		dead = false;
		won = false;

		trailRenderer.time = -100;

		begunStretching = false;

		startedMoving = false;

		if (mode == 1)
		{
			introAnimation.gameObject.SetActive (true);
			introAnimation.Reset ();
		}

		body.SetActive (false);
		legs.SetActive (false);
		SetBonusSpeed (1f);

		spriteRenderer.sprite = spriteNone;
	}

	public void Begin ()
	{
	}

	public Transform Transform ()
	{
		return transform;
	}

	public void Die ()
	{
		dead = true;
	}

	public bool Won ()
	{
		return won;
	}

	/// <summary>
	/// Also sets the trail time to -100 whenever it reports death.
	/// </summary>
	public bool Dead ()
	{
		if (dead)
		{
			trailRenderer.time = -100;
		}
		return dead;
	}

	public void SetBonusSpeed (float f)
	{
		this.bonusSpeed = f;
	}

	public void AddBonusSpeed (float f)
	{
		this.bonusSpeed += f;
	}
}
