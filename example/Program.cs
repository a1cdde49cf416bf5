// The example host: plays the engine's part (scene loading, the frame loop, taps and keys) for the
// scripts, reading one command a line from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	const float Frame = 0.02f;

	public static void Main ()
	{
		Start ("playerprefs.txt");
		string line;
		while ((line = Console.ReadLine ()) != null)
		{
			Console.WriteLine ("> " + line);
			Run (line);
		}
		PlayerPrefs.Save ();
	}

	public static void Start (string prefsFile)
	{
		Engine.Launch ();
		PlayerPrefs.Use (prefsFile);
		Scenes.Register ();
		Engine.Load ("LongCatMenu");
		Wait (Frame);
	}

	/// <summary>
	/// load SCENE | tap X Y | hold X Y SECONDS | key escape | wait SECONDS | send OBJECT METHOD | show
	/// </summary>
	public static void Run (string line)
	{
		string[] a = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (a.FirstOrDefault ())
		{
		case "load":
			Engine.Load (a[1]);
			break;
		case "tap":
			Engine.Press (Number (a[1]), Number (a[2]));
			Wait (Frame);
			Engine.Release ();
			break;
		case "hold":
			Engine.Press (Number (a[1]), Number (a[2]));
			Wait (Number (a[3]));
			Engine.Release ();
			break;
		case "key" when a[1] == "escape":
			Engine.PressKey (KeyCode.Escape);
			Wait (Frame);
			break;
		case "wait":
			Wait (Number (a[1]));
			break;
		case "send":
			Send (a[1], a[2]);
			break;
		case "show":
			Show ();
			break;
		default:
			Console.WriteLine ("commands: load SCENE, tap X Y, hold X Y SECONDS, key escape, wait SECONDS, send OBJECT METHOD, show");
			break;
		}
	}

	static float Number (string s)
	{
		return float.Parse (s, CultureInfo.InvariantCulture);
	}

	static void Wait (float seconds)
	{
		for (int i = 0; i < Math.Round (seconds / Frame); i++)
		{
			Engine.Step (Frame);
		}
	}

	/// <summary>
	/// SendMessage to the object, as a UI button would; with no such object, a static method of the
	/// script class of that name (Share).
	/// </summary>
	static void Send (string name, string method)
	{
		GameObject g = GameObject.Find (name);
		if (g != null)
		{
			g.SendMessage (method);
		} else
		{
			typeof (Game).Assembly.GetType (name)?.GetMethod (method)?.Invoke (null, null);
		}
	}

	static void Show ()
	{
		Console.WriteLine ("scene " + Engine.scene + " at " + Time.time.ToString ("0.00") + " s");
		Camera cam = Camera.main;
		List<GameObject> active = Engine.objects.ToList ();
		foreach (GameObject g in active)
		{
			string text = g.GetComponent<GUIText> ()?.text ?? g.GetComponent<TextMesh> ()?.text;
			if (text != null || g.GetComponent<BoxCollider> () != null || g.GetComponent<BoxCollider2D> () != null)
			{
				Vector3 s = cam.WorldToScreenPoint (g.transform.position);
				string children = string.Join (" ", g.transform.Cast<Transform> ().Where (t => active.Contains (t.gameObject)).Select (t => t.name));
				Console.WriteLine ("  " + g.name + " at " + s.x.ToString ("0") + " " + s.y.ToString ("0") + (text == null ? string.Empty : " \"" + text + "\"") + (children == string.Empty ? string.Empty : " [" + children + "]"));
			}
		}
		PlayerD p = GameObject.FindGameObjectWithTag ("Player")?.GetComponent<PlayerD> ();
		if (p != null)
		{
			Console.WriteLine ("player at " + p.transform.position + (p.dead ? " dead" : p.Won () ? " won" : p.StartedMoving () ? " moving" : " waiting"));
		}
		Console.WriteLine ("prefs: " + PlayerPrefs.Text ().Replace ("\t", " ").Replace ("\n", ", "));
	}
}
