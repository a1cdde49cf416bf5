/*
 * Drives the game. Awake starts sign-in, requests an interstitial ad and sets up the scene
 * components. Update then runs three states: wait for a tap, a one-second intro, and play. While
 * playing it calls each component's Perform in a fixed order. On death, or on a tap after winning,
 * it may show an ad, ends the score and resets everything to the waiting state.
 */
using UnityEngine;

public class Game : MonoBehaviour {

	private float initLeft = -3.33f;
	private float initBottom = 5;

	private PlayerD player;
	private Missile missile;
	private CameraScript cameraScript;
	private Spawner spawner;
	private Doges doges;
	private Vector3 bottomLeft;
	private GUIManager guiManager;
	private Score score;

	public int mode = 0; //0 = Normal Mode, 1 = Hyper Mode 2 = Easy method

	private int gameState = 0; //0 initial. 1 intro. 2 playing
	
	//used for intro
	private float introStartTime;
	private float introWaitTime = 1f;

	private bool adsInitialized;
	private bool adJustPlayed;

	private AdMob admob;
	
	void Awake () {
		GooglePlayInit ();

		admob = gameObject.AddComponent("AdMob") as AdMob;
		admob.RequestInterstitial();

		//initialize refereces
		Init ();
	}
	
	void Update () {
		if(gameState == 0) { //Initial 
			if(Input.GetMouseButtonDown(0)) {
				TryClick ();
				gameState = 1;
				guiManager.StartGame();
			}
		} else if (gameState == 1) { //Intro
			// In the first game introStartTime is still 0, so the intro ends as soon as Time.time
			// passes one second.
			if(Time.time > introStartTime + introWaitTime) {
				gameState = 2;
				Begin();
			}
		} else if (gameState == 2) {//playing
			Play ();

			if(player.Dead()) {
				PlayAd();
				EndToStart();
			} else if(player.Won () && Input.GetMouseButtonDown(0)) {
				PlayAdMob();
				EndToStart();
			}
		}

	}

	private void PlayAd() {
		// After an ad, the next death always skips one. Otherwise each death has a one-in-five
		// chance, since Random.Range(0, 5) returns 0 to 4.
		if (adJustPlayed) {
			adJustPlayed = false;
			print("JustPlayed");
		} else if (Random.Range (0, 5) == 0) {
			PlayAdMob();
			adJustPlayed = true;
		}
	}

	private void PlayAdMob() {
		admob.ShowInterstitial();
		// The interstitial is destroyed and a new one requested even when none was shown, so a
		// fresh load starts every time.
		admob.DestroyInterstitial();
		admob.RequestInterstitial();
	}

	private void EndToStart() {
		introStartTime = Time.time;
		gameState = 0;
		score.EndGame ();
		Reset ();
	}

	private void Play() {
		if (mode == 0)/*normal mode*/ {
			missile.Perform();
		}


		player.Perform ();
		cameraScript.Perform ();
		spawner.Perform ();
		score.Perform ();
		doges.Perform ();
	
	
	}

	private void Reset() {
		if (mode == 0)
		{
			missile.Reset();
		}
		cameraScript.Reset ();
		player.Reset ();
		spawner.Reset ();
		doges.Reset ();
		guiManager.Reset ();
		score.Reset ();
	}

	private void Begin() {
		player.Begin ();
		doges.Begin ();
		score.Begin();
	}
	
	private void Init() {	
		//initialize objects references
		Scale();

		// Scale has to run first because it fills bottomLeft, which the player, spawner and doges
		// are created from.
		player = GameObject.Find ("Player").GetComponent<PlayerD>();
		player.Create(-bottomLeft.x/initLeft);
		
		missile = GameObject.Find ("Missile").GetComponent<Missile>();
		missile.Create(player.Transform());

		cameraScript = GameObject.Find ("Main Camera").GetComponent<CameraScript> ();
		cameraScript.Create ();

		spawner = GameObject.Find ("Spawner").GetComponent<Spawner> ();
		spawner.Create (bottomLeft);

		doges = GameObject.FindGameObjectWithTag ("Doges").GetComponent<Doges> ();
		doges.Create (bottomLeft);

		guiManager = GameObject.Find ("GUIManager").GetComponent<GUIManager>();
		guiManager.Create();
		
		score = GameObject.Find ("Score").GetComponent<Score>();
		score.Create ();

		// Modes 2 and above also hide the missile. Play and Reset already skip it for any mode
		// other than 0.
		if(mode > 1) {
			missile.gameObject.SetActive(false);
		}
	}

	private void Scale() {
		bottomLeft = Camera.main.ViewportToWorldPoint(new Vector2(0,0));
		// Ratio of the visible left edge to 3.33, so a left edge at -6.66 gives a scale factor of
		// 2.
		Constants.scaleFactor = Mathf.Abs(bottomLeft.x/initLeft);
		transform.localScale *= Constants.scaleFactor;
		Constants.initLeft = bottomLeft.x;
	}

	private void TryClick() {
		if(Input.GetMouseButtonDown(0)) {
			RaycastHit hit = new RaycastHit();
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit, 100)) {
				hit.transform.SendMessage("Clicked", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	private void GooglePlayInit() {
		Social.localUser.Authenticate ((bool success) => {});
	}
}
