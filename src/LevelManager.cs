using UnityEngine;

public class LevelManager : MonoBehaviour
{
	private Transform levelEnd;
	private Transform player;
	private GameObject youWin;
	private bool won = false;
	public string level;

	// Use this for initialization
	void Start ()
	{
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		levelEnd = GameObject.Find ("LevelEnd").transform;
		youWin = GameObject.Find ("YouWin");
		youWin.SetActive (false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// This branch runs on every frame the player is above LevelEnd, so Win and the save are
		// repeated each frame.
		if (player.transform.position.y > levelEnd.transform.position.y)
		{
			youWin.SetActive (true);
			won = true;

			PlayerD p = player.gameObject.GetComponent<PlayerD> ();
			p.Win ();

			// The saved key has the form "Level" + level, e.g. level "3" gives "Level3".
			PlayerPrefs.SetString ("Level" + level, "Won");
		}

		if (won)
		{
			if (level == "-1")
			{ // Starting Level
				if (Input.GetMouseButtonDown(0)){
					// In the starting level a tap kills the player, which sends them back to the
					// start, and the next run starts unwon.
					player.gameObject.GetComponent<PlayerD>().Die();
					youWin.SetActive(false);
					won = false;
				}
			} else if (level == "SugarRush")
			{
				if (Input.GetMouseButtonDown (0))
				{ 
					youWin.SetActive (false);
				}
			}
			else if (level == "CatBurglar" || level == "SneakPeek" || level == "Bonus934")
			{
				// These bonus levels go back to the menu on the first won frame, without waiting
				// for a tap.
				Application.LoadLevel ("BonusLevels");
			}else {
				if (Input.GetMouseButtonDown (0))
				{ // go back to main menu
					// The tagged object tells which level set is loaded, so the player returns to
					// the same menu.
					if (GameObject.FindGameObjectWithTag("Levels2") != null) // Check for levels2, else, load first one
					{
						Application.LoadLevel ("Levels2");
					}
					else
					{
						Application.LoadLevel ("Levels");
					}
				}
			}
		}
	}
}
