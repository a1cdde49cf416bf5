// Stand-in for the Unity engine's services: time, input, screen, the orthographic camera, box physics
// with 2D triggers, renderers (no art: blank sprites), PlayerPrefs in a plain file, Application and
// Social. Nothing is drawn; the screen is 640 x 960.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float smoothDeltaTime { get; internal set; }
	}

	public enum KeyCode
	{
		None,
		Escape = 27
	}

	public static class Input
	{
		internal static bool down;
		internal static bool held;
		internal static KeyCode key;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && down;
		}

		public static bool GetMouseButton (int button)
		{
			return button == 0 && held;
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return key != KeyCode.None && key == Input.key;
		}
	}

	public static class Screen
	{
		public static int width { get { return 640; } }
		public static int height { get { return 960; } }
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;
	}

	/// <summary>
	/// Orthographic, looking along +z.
	/// </summary>
	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get { return GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> (); }
		}

		internal float halfWidth
		{
			get { return orthographicSize * Screen.width / Screen.height; }
		}

		public Vector3 ViewportToWorldPoint (Vector3 v)
		{
			Vector3 c = transform.position;
			return new Vector3 (c.x + (v.x * 2 - 1) * halfWidth, c.y + (v.y * 2 - 1) * orthographicSize, c.z + v.z);
		}

		public Ray ViewportPointToRay (Vector3 v)
		{
			return new Ray { origin = ViewportToWorldPoint (new Vector3 (v.x, v.y)), direction = Vector3.forward };
		}

		public Ray ScreenPointToRay (Vector3 p)
		{
			return ViewportPointToRay (new Vector3 (p.x / Screen.width, p.y / Screen.height));
		}

		public Vector3 WorldToScreenPoint (Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3 (((w.x - c.x) / halfWidth + 1) / 2 * Screen.width, ((w.y - c.y) / orthographicSize + 1) / 2 * Screen.height);
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Transform transform;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	/// <summary>
	/// Axis-aligned box of size times the object's scale, centred on the object.
	/// </summary>
	public class BoxCollider : Component
	{
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public class Collider2D : Component
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1, 1);

		internal Vector3 half
		{
			get { return Vector3.Scale (size, transform.lossyScale) * 0.5f; }
		}
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest BoxCollider on the mask's layers that the ray meets within distance.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hit, float distance, int layerMask = -1)
		{
			hit = new RaycastHit ();
			Vector3 d = ray.direction.normalized;
			foreach (BoxCollider b in Engine.Active<BoxCollider> ())
			{
				float t = Slab (ray.origin, d, b.transform.position, Vector3.Scale (b.size, b.transform.lossyScale) * 0.5f, 3);
				if ((1 << b.gameObject.layer & layerMask) != 0 && t >= 0 && t <= distance)
				{
					distance = t;
					hit.point = ray.origin + d * t;
					hit.transform = b.transform;
				}
			}
			return hit.transform != null;
		}

		/// <summary>
		/// Where a ray from o along d enters the box of centre c and half size h, in its first dims axes: 0 when
		/// o is inside, -1 on a miss.
		/// </summary>
		internal static float Slab (Vector3 o, Vector3 d, Vector3 c, Vector3 h, int dims)
		{
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < dims; i++)
			{
				float lo = c[i] - h[i], hi = c[i] + h[i];
				if (d[i] == 0)
				{
					if (o[i] < lo || o[i] > hi)
					{
						return -1;
					}
					continue;
				}
				float t1 = (lo - o[i]) / d[i], t2 = (hi - o[i]) / d[i];
				near = Math.Max (near, Math.Min (t1, t2));
				far = Math.Min (far, Math.Max (t1, t2));
			}
			return near <= far ? near : -1;
		}
	}

	public static class Physics2D
	{
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)> ();

		/// <summary>
		/// The first BoxCollider2D on the mask's layers along the segment; one holding the origin counts.
		/// </summary>
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			RaycastHit2D hit = new RaycastHit2D ();
			foreach (BoxCollider2D b in Engine.Active<BoxCollider2D> ())
			{
				float t = Physics.Slab (origin, direction.normalized, b.transform.position, b.half, 2);
				if ((1 << b.gameObject.layer & layerMask) != 0 && t >= 0 && t <= distance)
				{
					distance = t;
					hit.collider = b;
				}
			}
			return hit;
		}

		/// <summary>
		/// Pairs that begin to overlap get OnTriggerEnter2D on both objects, pairs that part OnTriggerExit2D.
		/// </summary>
		internal static void Triggers ()
		{
			List<BoxCollider2D> all = Engine.Active<BoxCollider2D> ().ToList ();
			HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)> ();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					Vector3 d = all[i].transform.position - all[j].transform.position, s = all[i].half + all[j].half;
					if (Math.Abs (d.x) < s.x && Math.Abs (d.y) < s.y)
					{
						now.Add ((all[i], all[j]));
					}
				}
			}
			foreach ((BoxCollider2D a, BoxCollider2D b) in now.Except (touching).ToList ())
			{
				Engine.Send (a.gameObject, "OnTriggerEnter2D", b);
				Engine.Send (b.gameObject, "OnTriggerEnter2D", a);
			}
			foreach ((BoxCollider2D a, BoxCollider2D b) in touching.Except (now).ToList ())
			{
				if (a.gameObject.live && b.gameObject.live)
				{
					Engine.Send (a.gameObject, "OnTriggerExit2D", b);
					Engine.Send (b.gameObject, "OnTriggerExit2D", a);
				}
			}
			touching = now;
		}
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	/// <summary>
	/// Bounds are a one-unit square times the object's scale.
	/// </summary>
	public class Renderer : Component
	{
		public bool enabled = true;

		public Bounds bounds
		{
			get { return new Bounds { size = transform.lossyScale }; }
		}

		public bool isVisible
		{
			get
			{
				Camera cam = Camera.main;
				Vector3 d = transform.position - cam.transform.position;
				return enabled && gameObject.live && Math.Abs (d.x) < bounds.size.x / 2 + cam.halfWidth && Math.Abs (d.y) < bounds.size.y / 2 + cam.orthographicSize;
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color (1, 1, 1);
	}

	public class TrailRenderer : Renderer
	{
		public float startWidth = 1;
		public float endWidth = 1;
		public float time = 5;
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
		public Color color = new Color (1, 1, 1);
	}

	public class GUIText : Component
	{
		public string text = string.Empty;
		public int fontSize;
	}

	public class Sprite : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
	}

	public static class Resources
	{
		/// <summary>
		/// No art ships: a blank asset named after its path.
		/// </summary>
		public static T Load<T> (string path) where T : Object, new()
		{
			return new T { name = path };
		}
	}

	/// <summary>
	/// Int and string values by key, kept in a plain file (one "key TAB i|s TAB value" a line).
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object> ();
		static string file;

		/// <summary>
		/// Host API: reads the values from path, which Save writes.
		/// </summary>
		public static void Use (string path)
		{
			file = path;
			values.Clear ();
			foreach (string line in File.Exists (path) ? File.ReadAllLines (path) : new string[0])
			{
				string[] f = line.Split ('\t');
				values[f[0]] = f[1] == "i" ? int.Parse (f[2]) : f[2];
			}
		}

		/// <summary>
		/// Host API: the values as Save writes them.
		/// </summary>
		public static string Text ()
		{
			return string.Join ("\n", values.Select (v => v.Key + "\t" + (v.Value is int ? "i" : "s") + "\t" + v.Value));
		}

		public static bool HasKey (string key)
		{
			return values.ContainsKey (key);
		}

		public static void DeleteKey (string key)
		{
			values.Remove (key);
		}

		public static int GetInt (string key)
		{
			return values.TryGetValue (key, out object v) && v is int i ? i : 0;
		}

		public static string GetString (string key)
		{
			return values.TryGetValue (key, out object v) ? v as string ?? string.Empty : string.Empty;
		}

		public static void SetInt (string key, int value)
		{
			values[key] = value;
		}

		public static void SetString (string key, string value)
		{
			values[key] = value;
		}

		public static void Save ()
		{
			File.WriteAllText (file, Text ());
		}
	}

	public static class Application
	{
		public static bool isEditor
		{
			get { return true; }
		}

		/// <summary>
		/// Switches at the end of the frame.
		/// </summary>
		public static void LoadLevel (string name)
		{
			Engine.next = name;
		}

		/// <summary>
		/// No browser here: prints the address.
		/// </summary>
		public static void OpenURL (string url)
		{
			Console.WriteLine ("OpenURL " + url);
		}
	}

	/// <summary>
	/// No sign-in service here: every user stays signed out.
	/// </summary>
	public static class Social
	{
		public static LocalUser localUser = new LocalUser ();
	}

	public class LocalUser
	{
		public void Authenticate (Action<bool> callback)
		{
			Console.WriteLine ("Social: not signed in, no sign-in service here");
			callback (false);
		}
	}
}
