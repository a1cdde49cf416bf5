// Stands in for the game's Unity scenes: each builder makes the objects, names, tags, layers and settings
// that the scripts look up, as the engine's scene loader would. Heights are world units (the camera shows
// 6.67 x 10 around its centre); the player climbs from y = -2 at 5 units a second.
using System;
using UnityEngine;

public static class Scenes
{
	public static void Register ()
	{
		Add ("LongCatMenu", () => {
			Transform menu = Menu ();
			string[] items = { "Game0", "Game1", "Game2", "DogGame", "Level-1", "Levels", "Levels2", "BonusLevels" };
			for (int i = 0; i < items.Length; i++)
			{
				Item (items[i], items[i], i % 2 == 0 ? -1.7f : 1.7f, 2.4f - i / 2 * 1.6f, menu);
			}
			Make ("Logo", 0, 4).With<SpriteRenderer> ().With<Animation> (a => { a.name = "Crosshair"; a.frames = 8; }).With<AnimationPerformer> ();
		});
		Add ("Help", () => {
			Make ("Main Camera", 0, 0, null, "MainCamera").With<Camera> ();
			Make ("Help", 0, 0, null, "Help").With<HelpScreen> ();
		});
		Add ("Levels", () => {
			Transform menu = Menu ();
			Cloud ("Level1", -1.5f, 1, menu, true, string.Empty);
			Cloud ("Level2", 1.5f, 1, menu, false, string.Empty);
			Make ("DeleteLevel", 0, 0).With<DeleteLevel> (d => d.number = "-1");
		});
		Add ("Levels2", () => Cloud ("Level3", 0, 1, Menu (), true, string.Empty));
		Add ("BonusLevels", () => {
			Transform menu = Menu ();
			Cloud ("Bonus934", -1.5f, 1, menu, false, "Level1");
			Cloud ("SugarRush", 1.5f, 1, menu, false, "Level1 Level3");
			Cloud ("Shared", 0, -1.5f, menu, false, "Level1", true).GetComponent<MyMenuItem> ().option = "SugarRush";
		});
		Add ("Game0", () => Game (0, 1));
		Add ("Game1", () => Game (1, 1));
		Add ("Game2", () => Game (2, 1));
		Add ("DogGame", () => Game (0, 0));
		Add ("Level1", () => Level ("1", 20));
		Add ("Level3", () => Level ("3", 20, () => Make ("LevelSet", 0, 0, null, "Levels2")));
		Add ("Level-1", () => Level ("-1", 20));
		Add ("Bonus934", () => Level ("Bonus934", 60, () => {
			Make ("Level934", 0, 25).With<Level934> ().With<BoxCollider2D> (b => b.size = new Vector2 (6.6f, 1));
			Make ("934Wall", 0, 40, null, "Obstacle", 8).With<BoxCollider2D> (b => b.size = new Vector2 (3, 1));
		}));
		// Walls every third slot at x = 2 and sweets on the climb at x = 0; the fourth wall gets no slot.
		Add ("SugarRush", () => Level ("SugarRush", 30, () => {
			Transform sweets = Make ("Sweets", 0, 3, null, "SugarRush").With<SugarRush> ().transform;
			for (int i = 0; i < 5; i++)
			{
				Make ("Sub", 0, 0, sweets, "Collectable").With<Collectable> ().With<BoxCollider2D> (b => b.size = new Vector2 (0.5f, 0.5f));
			}
			for (int i = 0; i < 4; i++)
			{
				Make ("Wall", 2, 0, sweets, "Obstacle", 8).With<BoxCollider2D> ();
			}
			Make ("LevelHolder", 0, 0).With<LevelHolder> ();
		}, 4));
	}

	/// <summary>
	/// Prints the name of each scene it builds.
	/// </summary>
	static void Add (string name, Action build)
	{
		Engine.scenes[name] = () => {
			Console.WriteLine ("scene " + name);
			build ();
		};
	}

	public static GameObject Make (string name, float x, float y, Transform parent = null, string tag = "Untagged", int layer = 0)
	{
		GameObject g = new GameObject (name) { tag = tag, layer = layer };
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3 (x, y);
		return g;
	}

	public static GameObject With<T> (this GameObject g, Action<T> set = null) where T : Component, new()
	{
		T component = g.AddComponent<T> ();
		set?.Invoke (component);
		return g;
	}

	/// <summary>
	/// A menu: camera, background quad on layer 8 for MainMenu.Scale, and the object that holds the items.
	/// </summary>
	static Transform Menu ()
	{
		Make ("Main Camera", 0, 0, null, "MainCamera").With<Camera> ().transform.position = new Vector3 (0, 0, -10);
		Make ("Quad", 0, 0, null, "Untagged", 8).With<BoxCollider> (b => b.size = new Vector3 (20, 20, 1)).transform.position = new Vector3 (0, 0, 5);
		return Make ("Menu", 0, 0).With<MainMenu> ().transform;
	}

	static GameObject Item (string name, string option, float x, float y, Transform menu)
	{
		return Make (name, x, y, menu).With<BoxCollider> (b => b.size = new Vector3 (3, 1.2f, 1)).With<MyMenuItem> (m => m.option = option);
	}

	/// <summary>
	/// A level's cloud: its name is the level's key and scene; it holds a "Pass" star.
	/// </summary>
	static GameObject Cloud (string name, float x, float y, Transform menu, bool unlocked, string bonusUnlock, bool facebookShare = false)
	{
		GameObject cloud = Item (name, name, x, y, menu).With<SpriteRenderer> ().With<LevelCloud> (c => {
			c.unlocked = unlocked;
			c.bonusUnlock = bonusUnlock;
			c.facebookShare = facebookShare;
		});
		Make ("Pass", 0.5f, 0.5f, cloud.transform).With<SpriteRenderer> ();
		return cloud;
	}

	/// <summary>
	/// A story level on a game without the missile: LevelManager (ahead of Game), LevelEnd at height end and
	/// YouWin.
	/// </summary>
	static void Level (string level, float end, Action extra = null, int bonusMode = 0)
	{
		Make ("LevelManager", 0, 0).With<LevelManager> (m => m.level = level);
		Make ("LevelEnd", 0, end);
		extra?.Invoke ();
		Game (2, 1, bonusMode);
		Make ("YouWin", 0, 1, GameObject.Find ("GUIManager").transform).With<GUIText> (t => t.text = "You win!");
	}

	/// <summary>
	/// An endless game of the given Game mode with a player of playerMode.
	/// </summary>
	static void Game (int mode, int playerMode, int bonusMode = 0)
	{
		Transform cam = Make ("Main Camera", 0, 0, null, "MainCamera").With<Camera> ().With<CameraScript> ().transform;
		Make ("Game", 0, 0).With<Game> (g => g.mode = mode);

		Transform player = Make ("Player", 0, -2, null, "Player", 9).With<PlayerD> (p => p.mode = playerMode).With<SpriteRenderer> ()
			.With<Animation> (a => { a.name = playerMode == 0 ? "Dog" : "LongCat"; a.frames = playerMode == 0 ? 8 : 1; })
			.With<BoxCollider2D> (b => b.size = new Vector2 (0.5f, 1)).transform;
		Make ("Body", 0, -1, player).With<SpriteRenderer> ();
		Make ("Legs", 0, -1.5f, player).With<SpriteRenderer> ();
		Make ("Trail", -0.2f, -1.5f, player).With<TrailRenderer> ();
		if (playerMode == 1)
		{
			Make ("IntroAnimation", 0, 0, player).With<IntroAnimation> ().With<SpriteRenderer> ().With<Animation> (a => { a.name = "Intro"; a.frames = 4; });
		}
		Make ("Missile", 0, 0, null, "Missile").With<Missile> ().With<SpriteRenderer> ().With<Animation> (a => { a.name = "Missile"; a.frames = 12; }).With<BoxCollider2D> ();

		Make ("Spawner", 0, 0).With<Spawner> (s => s.segmentsCount = 3);
		for (int i = 1; i <= 3; i++)
		{
			Segment (i);
		}

		Transform doges = Make ("Doges", 0, 0, cam, "Doges").With<Doges> ().transform;
		for (int i = 1; i <= 2; i++)
		{
			int direction = i == 1 ? 1 : -1;
			Transform doge = Make ("Doge" + i, 0, 0, doges).With<Doge> (d => d.direction = direction).With<SpriteRenderer> ().transform;
			Make ("DogeText" + i, 0, 1, doge).With<TextMesh> ().With<FlashingText> ();
		}

		Transform gui = Make ("GUIManager", 0, 0, cam).With<GUIManager> ().transform;
		Make ("YourScore", 0, 4, gui).With<GUIText> ().With<MyFont> ();
		Make ("BestScore", 0, 3.4f, gui).With<GUIText> ();
		Make ("PlayAgain", 0, -1, gui).With<GUIText> (t => t.text = "Tap to play");
		Make ("BackButton", -2.6f, 4.4f).With<BoxCollider> ().With<MyMenuItem> (m => m.option = "LongCatMenu").With<BackButton> ();
		Make ("Score", 0, 0).With<Score> (s => s.bonusMode = bonusMode);
	}

	/// <summary>
	/// Each segment keeps x = 0 clear: a turning rock at x = 2 and a cloud at x = -2, three missile waypoints,
	/// and one moving part at its foot (a shifting gate, a lifting spinner, or a part that slides right).
	/// </summary>
	static void Segment (int i)
	{
		Transform segment = Make ("Segment" + i, 0, 0).With<Segment> ().transform;
		for (int p = 1; p <= 3; p++)
		{
			Make ("Point" + p, 0, p * 10 - 20, segment, "Point");
		}
		Obstacle ("Rock", 2, 0, segment).With<Rotator> ().With<ScaleMe> ();
		Make ("Cloud", -2, -12, segment, "Cloud").With<BoxCollider2D> (b => b.size = new Vector2 (2, 4));
		if (i == 1)
		{
			Transform gate = Make ("Gate", 0, -8, segment).With<RandomShifter> ().transform;
			Obstacle ("GateLeft", -3, 0, gate);
			Obstacle ("GateRight", 3, 0, gate);
		} else if (i == 2)
		{
			Obstacle ("Spinner", -2.5f, -8, segment).With<RandomRotator> ().With<RandomLifter> ();
		} else
		{
			Obstacle ("Slider", 1.5f, -8, segment).With<PartShifter> ();
		}
	}

	static GameObject Obstacle (string name, float x, float y, Transform parent)
	{
		return Make (name, x, y, parent, "Obstacle", 8).With<BoxCollider2D> ();
	}
}
