using UnityEngine;

public class LevelCloud : MonoBehaviour
{
	private SpriteRenderer spriteRenderer;

	private string levelName = string.Empty;

	public string bonusUnlock = string.Empty;

	private string requirementMessage = string.Empty;
	public bool unlocked = false;
	public bool facebookShare = false;

	// Use this for initialization
	void Start ()
	{
		levelName = name;

		spriteRenderer = GetComponent<SpriteRenderer> ();

		// Must run after spriteRenderer is assigned, because Set writes its colour.
		Passed (); // Set Cloud Color

		// Removing MyMenuItem leaves the cloud without a Clicked handler, so a tap on a locked
		// level does nothing.
		if (!unlocked)
		{
			MyMenuItem myMenuItem = GetComponent<MyMenuItem> (); 
			Destroy (myMenuItem);
		}
	}

	// Update is called once per frame
	void Update ()
	{
	}

	void Passed ()
	{ // Determine cloud color

		// With bonusUnlock empty, the cloud depends on its own name being a saved key.
		if (bonusUnlock == string.Empty)
		{ // No bonus required to unlock
			NormalLevelUnlock ();
		} else if (MultiUnlock ())
		{ // Multiple Bonus Levels needed
			Set (0); // Make it opened
		}
	}

	void Set (int set)
	{
		// Both branches leave the colour white; branch 0 also opens the cloud, branch 1 hides the star.
		spriteRenderer.color = new Color (1, 1, 1);
		if (set == 0)
		{ // Open
			spriteRenderer.color = new Color (1, 1, 1);
			unlocked = true;
		} else if (set == 1)
		{ // Not Passed
			foreach (Transform child in transform)
			{
				if (child.name == "Pass")
				{ // Hide the 'passed' star
					child.gameObject.SetActive (false);
					break; // Exit the for loop
				}
			}
		}
	}

	void NormalLevelUnlock ()
	{
		if (PlayerPrefs.HasKey (levelName))
		{ // If level passed
			Set (0); // Make it opened
		} else
		{ // if level not passed
			Set (1); // Remove 'passed' star			
		}
	}

	bool MultiUnlock ()
	{ // If multiple bonus levels
		// Names are separated by single spaces, e.g. "LevelA LevelB" needs both keys. A doubled
		// space produces an empty name that has to exist as a key.
		string[] multiUnlock = bonusUnlock.Split (' ');

		// Clouds that need sharing also need the "facebook" key, on top of every listed level.
		if (facebookShare && !PlayerPrefs.HasKey ("facebook"))
		{
			return false;
		}

		foreach (string levelRequired in multiUnlock)
		{ // Give each individual name
			if (!PlayerPrefs.HasKey (levelRequired))
			{ //if not passed
				return false;
			} 
		}

		return true;
	}
}
