/*
 * Each test seeds PlayerPrefs or a scene, drives long runs with repeated waits or holds, and
 * checks a rule beneath a feature: kept scores, placement, climb speed, unlocking, animation
 * cycles, and repeats of ads or words. Loops carry a fixed cap, so a broken rule fails an
 * assertion instead of hanging.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and error paths that the features rest on.
/// </summary>
public class RuleTests : HostTest
{
	[Fact]
	public void ScoreKeepsTheHigherWholeScoreAndTheLowestBonusTime ()
	{
		Open ("LongCatMenu");
		// Seeds a low whole score and a bonus time of 1.000, so that one best can be beaten and
		// the other kept.
		PlayerPrefs.SetInt ("score", 1);
		PlayerPrefs.SetString ("score4", "1.000");
		Run ("load Game2", "tap 320 480", "wait 3.5");
		Assert.Equal ("New Best Score!", Text ("BestScore"));
		string best = Text ("YourScore");
		Run ("send Player Die", "wait 0.02");
		Assert.Equal (best, PlayerPrefs.GetInt ("score").ToString ());
		// This 1.5 s run scores less than the saved best, which must stay unchanged in both
		// PlayerPrefs and the label.
		Run ("tap 320 480", "wait 1.5", "send Player Die", "wait 0.02");
		Assert.Equal (best, PlayerPrefs.GetInt ("score").ToString ());
		Assert.Equal ("Best Score: " + best, Text ("BestScore"));

		// A 12 s Sugar Rush run is slower than the seeded 1.000, so the lower saved time survives.
		Run ("load SugarRush", "tap 320 480", "wait 12", "tap 320 480");
		Assert.Equal ("1.000", PlayerPrefs.GetString ("score4"));
		Assert.Equal ("Best: 1.000", Text ("BestScore"));
		Assert.Null (Find ("YouWin"));
	}

	[Fact]
	public void SpawnerNeverPlacesTheSameSegmentTwiceRunning ()
	{
		Open ("Game2");
		Run ("tap 320 480");
		// 300 checks of 0.2 s each cover 60 s of play, and exactly two of Segment1 to Segment3
		// must be present at every check.
		for (int i = 0; i < 300; i++)
		{
			Run ("wait 0.2");
			Assert.Equal (2, Enumerable.Range (1, 3).Count (n => Find ("Segment" + n) != null));
		}
	}

	[Fact]
	public void SugarRushLaysWallsEveryThirdSlotAndDropsTheRest ()
	{
		Open ("SugarRush");
		Run ("wait 0.02");
		List<Transform> placed = Engine.objects.Where (g => g.name == "Sub" || g.name == "Wall").Select (g => g.transform).OrderBy (t => t.position.y).ToList ();
		Assert.Equal (8, placed.Count);
		for (int i = 0; i < placed.Count; i++)
		{
			Assert.Equal (i % 3 == 0 ? "Wall" : "Sub", placed[i].name);
			// Slot i sits at 3 + 3 × scaleFactor × i: slot 0 at 3, and each later slot one step of
			// 3 × scaleFactor higher.
			Assert.Equal (3 + 3 * Constants.scaleFactor * i, placed[i].position.y, 3);
		}
		List<float> heights = placed.Select (t => t.position.y).ToList ();
		Run ("wait 3.1");
		Assert.NotEqual (heights, placed.Select (t => t.position.y));
	}

	[Fact]
	public void DogBouncesThenStopsAndCloudsSlowItForASecondAtMost ()
	{
		Open ("DogGame");
		Run ("tap 320 480", "wait 0.96", "hold 0 400 0.34");
		Assert.Equal (0.2f, Find ("Trail").transform.localPosition.x, 3);
		// Steps 0.1 s at a time, at most 50 times, until the climb per step drops to 0.4 or below.
		for (int i = 0; i < 50 && Climb () > 0.4f; i++)
		{
		}
		// 0.25 per 0.1 s is 2.5 units a second; after another 0.8 s it is back to 0.5 per step,
		// which is 5 units a second.
		Assert.Equal (0.25f, Climb (), 2);
		Run ("wait 0.8");
		Assert.Equal (0.5f, Climb (), 2);

		Open ("DogGame");
		Run ("tap 320 480", "wait 0.96", "hold 600 400 0.34");
		float y;
		int frames = 0;
		// Steps 0.02 s at a time until the player stops rising, capped at about 500 steps.
		do
		{
			y = Player.y;
			Run ("wait 0.02");
		} while (Player.y > y && frames++ < 500);
		float camera = Find ("Main Camera").transform.position.y;
		Run ("wait 0.56");
		Assert.True (Player.y < y - 0.2f);
		Assert.Equal (0, Climb ());
		Assert.Equal (camera, Find ("Main Camera").transform.position.y);
		Run ("wait 0.1");
		Assert.True (Climb () > 0);
	}

	[Fact]
	public void CloudsOpenOnlyWithEveryKeyAndUnknownLevelsStay ()
	{
		Open ("BonusLevels", "Level1", "Level2");
		Run ("wait 0.02");
		// With Level1 and Level2 won, Bonus934 is tappable but Shared is not, and tapping
		// SugarRush changes nothing.
		Assert.NotNull (Find ("Bonus934").GetComponent<MyMenuItem> ());
		Assert.Null (Find ("Shared").GetComponent<MyMenuItem> ());
		Tap ("SugarRush");
		Assert.Equal ("BonusLevels", Engine.scene);
		PlayerPrefs.SetString ("Level3", "Won");
		PlayerPrefs.SetString ("facebook", "Yes");
		Run ("load BonusLevels", "wait 0.02");
		Assert.NotNull (Find ("Shared").GetComponent<MyMenuItem> ());
		Tap ("SugarRush");
		Assert.Equal ("SugarRush", Engine.scene);

		Run ("load Levels", "wait 0.02");
		Tap ("Level2");
		Assert.Equal ("Levels", Engine.scene);
		Assert.Contains ("Level 'Level2' can't be loaded", output.ToString ());
	}

	[Fact]
	public void AnimationWrapsAfterItsLastFrameAndLoadKnowsFrameCounts ()
	{
		Open ("LongCatMenu");
		Animation logo = Find ("Logo").GetComponent<Animation> ();
		List<string> shown = new List<string> ();
		// 60 frames of 0.02 s cover 1.2 s. Each sprite name is recorded once per change, so the
		// first nine are Crosshair1 to Crosshair8 and then Crosshair1 again.
		for (int i = 0; i < 60; i++)
		{
			Run ("wait 0.02");
			string sprite = Find ("Logo").GetComponent<SpriteRenderer> ().sprite?.name;
			if (sprite != null && shown.LastOrDefault () != sprite)
			{
				shown.Add (sprite);
			}
		}
		Assert.Equal (Enumerable.Range (1, 8).Append (1).Select (i => "Graphics/Crosshair/Crosshair" + i), shown.Take (9));
		Assert.True (logo.PlayedOnce ());

		Assert.Equal (12, Find ("Logo").AddComponent<Animation> ().Load (3, "Missile").frames);
		Assert.Equal (3, Find ("Logo").AddComponent<Animation> ().Load (3, "Cat").frames);
	}

	[Fact]
	public void GameSkipsTheAdAfterOneWasShown ()
	{
		Open ("Game1");
		// Plays rounds until the first not-ready line appears, at most 100 of them, then plays one
		// more.
		for (int i = 0; i < 100 && !output.ToString ().Contains ("not ready"); i++)
		{
			Run ("tap 320 480", "wait 2");
		}
		Run ("tap 320 480", "wait 2");
		Assert.Contains ("JustPlayed", output.ToString ());
		Assert.Single (output.ToString ().Split ('\n'), line => line.Contains ("not ready"));
	}

	[Fact]
	public void StoryLevelsReturnToTheirSetAndLevelMinusOneRestarts ()
	{
		Open ("Level3");
		Run ("tap 320 480", "wait 6", "tap 320 480");
		Assert.Equal ("Levels2", Engine.scene);

		Run ("load Level-1", "tap 320 480", "wait 6");
		Assert.NotNull (Find ("YouWin"));
		Run ("tap 320 480");
		Assert.Null (Find ("YouWin"));
		// For Level-1 the tap after winning restarts in place: YouWin goes, the player is back at
		// -2 and PlayAgain shows.
		Assert.Equal (-2, Player.y);
		Assert.NotNull (Find ("PlayAgain"));
		Run ("tap 320 480", "wait 1.5", "hold 600 400 0.1");
		Assert.True (Player.y > -2);
	}

	[Fact]
	public void DogeWordsNeverRepeatAfterASceneLoadsTwice ()
	{
		Open ("Game2");
		Run ("load Game2");
		string last = null;
		for (int i = 0; i < 100; i++)
		{
			string word = DogeWords.GetRandomWord ();
			// last starts as null, so the first draw must also be non-null.
			Assert.NotEqual (last, word);
			last = word;
		}
	}
}
