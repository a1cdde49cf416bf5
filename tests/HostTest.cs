using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one process-wide scene, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Drives the scripts through the example host: its scenes, its frame loop and its commands.
/// </summary>
public abstract class HostTest
{
	protected StringWriter output = new StringWriter ();

	/// <summary>
	/// Starts the host on a PlayerPrefs file of its own, with the player introduced and keys saved, then
	/// loads scene.
	/// </summary>
	protected void Open (string scene, params string[] keys)
	{
		Console.SetOut (output);
		Host.Start (Path.GetTempFileName ());
		PlayerPrefs.SetString ("Introduced", "Yes");
		foreach (string key in keys)
		{
			PlayerPrefs.SetString (key, "Won");
		}
		Run ("load " + scene);
	}

	protected static void Run (params string[] commands)
	{
		foreach (string command in commands)
		{
			Host.Run (command);
		}
	}

	protected static void Tap (string name)
	{
		Vector3 s = Camera.main.WorldToScreenPoint (Find (name).transform.position);
		Run ("tap " + (int)s.x + " " + (int)s.y);
	}

	protected static GameObject Find (string name)
	{
		return GameObject.Find (name);
	}

	protected static string Text (string name)
	{
		return Find (name).GetComponent<GUIText> ().text;
	}

	protected static Vector3 Player
	{
		get { return Find ("Player").transform.position; }
	}

	protected static int Count (string name)
	{
		return Engine.objects.Count (g => g.name == name);
	}

	/// <summary>
	/// How far the player climbs in the next 0.1 s.
	/// </summary>
	protected static float Climb ()
	{
		float y = Player.y;
		Run ("wait 0.1");
		return Player.y - y;
	}
}
