/*
 * Each test starts the host, either directly or through Open, and sends it commands such as tap,
 * wait, key, load and send. It then checks scene names, object positions, GUIText strings,
 * PlayerPrefs values and the console output it captured. Screen is fixed at 640 by 960, so "tap
 * 320 480" lands at the screen centre.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each feature of the game, from the first start to the look of the screen.
/// </summary>
public class FeatureTests : HostTest
{
	[Fact]
	public void FirstStartShowsHelpAndATapIntroduces ()
	{
		// Starts the host directly instead of through Open, because Open sets Introduced and would
		// skip the first-start Help scene.
		Console.SetOut (output);
		Host.Start (Path.GetTempFileName ());
		Assert.Equal ("Help", Engine.scene);
		Run ("tap 320 480");
		Assert.Equal ("LongCatMenu", Engine.scene);
		// The tap that leaves Help is what records the player as introduced.
		Assert.True (PlayerPrefs.HasKey ("Introduced"));
	}

	[Fact]
	public void MainMenuScalesAndOpensTheTappedItem ()
	{
		Open ("LongCatMenu");
		Run ("tap 320 480");
		Assert.Null (Find ("Quad"));
		Assert.Equal (3.333f / 3.6f, Find ("Menu").transform.localScale.x, 3);
		Assert.Equal ("LongCatMenu", Engine.scene);
		// Tap projects the item's world position through the main camera to screen pixels,
		// truncated to int, so the press lands on the item rather than at the centre.
		Tap ("Levels");
		Assert.Equal ("Levels", Engine.scene);
		Run ("key escape");
		Assert.Equal ("LongCatMenu", Engine.scene);
	}

	[Fact]
	public void LevelSelectStarsPassedLevelsAndOpensUnlockedClouds ()
	{
		// Level-1 is saved as won alongside Level1, yet after a short wait only Level1 carries the
		// Pass marker and the Level-1 key is gone.
		Open ("Levels", "Level1", "Level-1");
		Run ("wait 0.02");
		Assert.Equal ("Level1", Find ("Pass").transform.parent.name);
		Assert.Equal (1, Count ("Pass"));
		Assert.False (PlayerPrefs.HasKey ("Level-1"));
		Tap ("Level2");
		Assert.Equal ("Levels", Engine.scene);
		Tap ("Level1");
		Assert.Equal ("Level1", Engine.scene);
	}

	[Fact]
	public void EndlessRunClimbsAndEndsOnTheMissile ()
	{
		Open ("Game0");
		Run ("tap 320 480");
		Assert.Null (Find ("PlayAgain"));
		Run ("wait 1.5");
		Assert.True (Player.y > -2);
		Assert.True (Find ("Main Camera").transform.position.y > 0);
		// In this mode the missile has left the origin, unlike Game1 below, where it stays at the
		// origin.
		Assert.NotEqual (new Vector3 (0, 0), Find ("Missile").transform.position);
		Run ("wait 1");
		Assert.NotNull (Find ("PlayAgain"));
		// Once the run has ended, the player is back at -2, below the heights reached while
		// climbing.
		Assert.Equal (-2, Player.y);
		Assert.True (PlayerPrefs.HasKey ("score"));
		Assert.Equal ("Best Score: 0", Text ("BestScore"));
	}

	[Fact]
	public void GameModesDriveIdleOrRemoveTheMissile ()
	{
		Open ("Game2");
		Assert.Null (Find ("Missile"));
		Run ("load Game1", "tap 320 480", "wait 1.5");
		Assert.Equal (new Vector3 (0, 0), Find ("Missile").transform.position);
		Run ("wait 0.5");
		Assert.NotNull (Find ("PlayAgain"));
		Run ("load DogGame", "tap 320 480", "wait 1.5", "send Player Die", "wait 0.1");
		Assert.NotNull (Find ("PlayAgain"));
	}

	[Fact]
	public void DogesTakeOffAfterFourteenSecondsWithAFlashingWord ()
	{
		Open ("Game2");
		Run ("tap 320 480", "wait 15.5");
		// Colour and position are captured now so that the next 0.1 s can be checked for change.
		TextMesh word = Find ("DogeText1").GetComponent<TextMesh> ();
		Vector3 at = Find ("Doge1").transform.position;
		Color color = word.color;
		Assert.NotEqual (string.Empty, word.text);
		Run ("wait 0.1");
		Assert.NotEqual (color, word.color);
		Assert.NotEqual (at, Find ("Doge1").transform.position);
		Assert.Equal (string.Empty, Find ("DogeText2").GetComponent<TextMesh> ().text);
	}

	[Fact]
	public void StoryLevelWonSavesItsKeyAndATapGoesBack ()
	{
		Open ("Level1");
		Run ("tap 320 480");
		Assert.Null (Find ("YouWin"));
		Run ("wait 6");
		Assert.Equal (string.Empty, Text ("YourScore"));
		Assert.NotNull (Find ("YouWin"));
		Assert.Equal ("Won", PlayerPrefs.GetString ("Level1"));
		Run ("tap 320 480");
		// With no ad network the interstitial is not ready, and the scene still moves back to
		// Levels.
		Assert.Contains ("Interstitial is not ready yet.", output.ToString ());
		Assert.Equal ("Levels", Engine.scene);
	}

	[Fact]
	public void Level934WallSlidesUntilThePlayerDropsBelowTwenty ()
	{
		Open ("Bonus934");
		Run ("tap 320 480", "wait 7");
		Assert.True (Find ("934Wall").transform.position.x > 0);
		Run ("send Player Die", "wait 0.1");
		Assert.Equal (0, Find ("934Wall").transform.position.x);
		Run ("tap 320 480", "wait 15");
		Assert.Equal ("BonusLevels", Engine.scene);
	}

	[Fact]
	public void SugarRushEatsSweetsAndSavesTheBestTime ()
	{
		Open ("SugarRush");
		Run ("wait 0.02");
		// With no saved score4 the best time reads as Infinity.
		Assert.Equal ("Best: Infinity", Text ("BestScore"));
		Run ("tap 320 480", "wait 7.6");
		// By 7.6 s none of the Sub objects laid at load remain.
		Assert.Equal (0, Count ("Sub"));
		Assert.True (Climb () > 0.44f);
		Run ("wait 1.5");
		string time = Text ("YourScore");
		Run ("tap 320 480");
		// The tap after the finish saves the shown time string under score4 and brings the Sub
		// objects back. Of the eight slots laid at load, indices 0, 3 and 6 are walls, leaving 5.
		Assert.Equal (time, PlayerPrefs.GetString ("score4"));
		Assert.Equal ("Best: " + time, Text ("BestScore"));
		Assert.Equal (5, Count ("Sub"));
	}

	[Fact]
	public void AdsFailToLoadWithNoAdNetwork ()
	{
		Open ("Game1");
		// The failure is printed while the scene loads, before any command runs.
		Assert.Contains ("HandleInterstitialFailedToLoad event received with message: no ad network here, ad unit unexpected_platform", output.ToString ());
		Run ("send Game ShowInterstitial", "send Game RequestBanner", "send Game ShowBanner");
		Assert.Contains ("Interstitial is not ready yet.", output.ToString ());
		Assert.Contains ("HandleFailedToReceiveAd event received with message: no ad network here", output.ToString ());
	}

	[Fact]
	public void GameSignsInAndStaysSignedOut ()
	{
		Open ("Game2");
		// LocalUser.Authenticate prints this line and passes false to its callback, so the game
		// stays signed out.
		Assert.Contains ("Social: not signed in", output.ToString ());
	}

	[Fact]
	public void ShareOpensEachSharePage ()
	{
		Console.SetOut (output);
		// Application.OpenURL only prints the address, so the captured output shows which page
		// each call opens.
		Share.FacebookShare ();
		Share.TwitterShare ();
		Assert.Contains ("OpenURL https://www.facebook.com/sharer/sharer.php?u=", output.ToString ());
		Assert.Contains ("OpenURL http://www.twitter.com//intent/tweet?url=https://www.facebook.com", output.ToString ());
	}

	[Fact]
	public void LookAndLayoutFollowTheScreen ()
	{
		Open ("LongCatMenu");
		Run ("wait 0.12");
		SpriteRenderer logo = Find ("Logo").GetComponent<SpriteRenderer> ();
		// Resources.Load names each blank sprite after its path, so the sprite name identifies the
		// frame shown.
		Assert.Equal ("Graphics/Crosshair/Crosshair1", logo.sprite.name);
		Run ("wait 0.1");
		Assert.Equal ("Graphics/Crosshair/Crosshair2", logo.sprite.name);
		Run ("load Game2", "wait 0.02");
		Assert.Equal (64, Find ("YourScore").GetComponent<GUIText> ().fontSize);
		Assert.Equal (3.333f / 3.33f, Constants.scaleFactor, 3);
		Assert.Equal (4.4f, Find ("BackButton").transform.position.y - Find ("Main Camera").transform.position.y, 3);
	}
}
