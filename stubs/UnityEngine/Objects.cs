// Stand-in for the Unity engine: objects, components, transforms and the life cycle (Awake, OnEnable,
// Start, Update, messages), with the host API (Engine) that plays the part of Unity's player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool gone;

		public virtual string name { get; set; }

		/// <summary>
		/// Destruction happens at once here, and no OnDisable or OnDestroy is called; Unity waits
		/// until the end of the frame and calls both.
		/// </summary>
		public static void Destroy (Object o)
		{
			if (o is GameObject g)
			{
				g.Remove ();
			} else if (o is Component c)
			{
				c.gone = true;
				c.gameObject.components.Remove (c);
			}
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		internal bool activeSelf = true;

		public string tag = "Untagged";
		public int layer;
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			scene.Add (this);
		}

		internal bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool live
		{
			get { return !gone && activeInHierarchy; }
		}

		/// <summary>
		/// Only an exact name matches here; Unity also reads a name containing '/' as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find (string name)
		{
			return scene.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		/// <summary>
		/// A tag that no object carries gives null here, as it does in Unity for a defined tag;
		/// Unity throws for a tag that is not defined at all, which this stub never does.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag)
		{
			return scene.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
		}

		/// <summary>
		/// Deactivating sends nothing here; Unity calls OnDisable on the scripts that leave the
		/// active hierarchy. Activating calls Awake, if it has not run yet, and then OnEnable, but
		/// only outside a scene build.
		/// </summary>
		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy && !Engine.building)
			{
				Engine.Enable (this);
			}
		}

		public bool CompareTag (string tag)
		{
			return this.tag == tag;
		}

		public T GetComponent<T> () where T : class
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			return (T)Add (new T ());
		}

		public Component AddComponent (string type)
		{
			Type t = AppDomain.CurrentDomain.GetAssemblies ().Select (a => a.GetType (type)).First (x => x != null);
			return Add ((Component)Activator.CreateInstance (t));
		}

		Component Add (Component c)
		{
			c.gameObject = this;
			components.Add (c);
			if (!Engine.building && activeInHierarchy)
			{
				Engine.Wake (c);
			}
			return c;
		}

		public void SendMessage (string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Engine.Send (this, methodName) && options == SendMessageOptions.RequireReceiver)
			{
				Console.WriteLine ("SendMessage " + methodName + " has no receiver!");
			}
		}

		internal void Remove ()
		{
			gone = true;
			scene.Remove (this);
			transform.parent?.kids.Remove (transform);
			components.ForEach (c => c.gone = true);
			foreach (Transform t in transform)
			{
				t.gameObject.Remove ();
			}
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public class Component : Object
	{
		internal bool awoken;
		internal bool started;

		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer> (); }
		}

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}

		public bool CompareTag (string tag)
		{
			return gameObject.CompareTag (tag);
		}

		public void SendMessage (string methodName, SendMessageOptions options)
		{
			gameObject.SendMessage (methodName, options);
		}
	}

	public class MonoBehaviour : Component
	{
		public static void print (object message)
		{
			Console.WriteLine (message);
		}
	}

	/// <summary>
	/// Position, rotation and scale relative to the parent; children follow all three.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		Transform p;
		internal List<Transform> kids = new List<Transform> ();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		internal Vector3 lossyScale
		{
			get { return p == null ? localScale : Vector3.Scale (p.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return p == null ? localPosition : p.position + p.rotation * Vector3.Scale (p.lossyScale, localPosition); }
			set
			{
				if (p == null)
				{
					localPosition = value;
					return;
				}
				Vector3 v = Quaternion.Inverse (p.rotation) * (value - p.position), s = p.lossyScale;
				localPosition = new Vector3 (v.x / s.x, v.y / s.y, v.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return p == null ? localRotation : p.rotation * localRotation; }
			set { localRotation = p == null ? value : Quaternion.Inverse (p.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		/// <summary>
		/// Setting the parent keeps the world position.
		/// </summary>
		public Transform parent
		{
			get { return p; }
			set
			{
				Vector3 world = position;
				p?.kids.Remove (this);
				p = value;
				p?.kids.Add (this);
				position = world;
			}
		}

		/// <summary>
		/// Only direct children, matched by exact name, are searched here; Unity also accepts a '/'
		/// path to reach deeper descendants.
		/// </summary>
		public Transform Find (string name)
		{
			return kids.FirstOrDefault (t => t.name == name);
		}

		public Transform FindChild (string name)
		{
			return Find (name);
		}

		/// <summary>
		/// Moves along the object's own axes: rotation applies, scale does not.
		/// </summary>
		public void Translate (Vector3 translation)
		{
			position += rotation * translation;
		}

		public void Rotate (float x, float y, float z)
		{
			localRotation = localRotation * Quaternion.Euler (new Vector3 (x, y, z));
		}

		public IEnumerator GetEnumerator ()
		{
			return kids.ToList ().GetEnumerator ();
		}
	}

	/// <summary>
	/// Host API: the example and the tests register scene builders, load scenes, step frames and give input
	/// here, as Unity's player would.
	/// </summary>
	public static class Engine
	{
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static string scene;
		internal static bool building;
		internal static string next;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		public static IEnumerable<GameObject> objects
		{
			get { return GameObject.scene.Where (g => g.activeInHierarchy).ToList (); }
		}

		/// <summary>
		/// Every object goes, the builder makes the scene, then Awake and OnEnable run on its active objects.
		/// </summary>
		public static void Load (string name)
		{
			if (!scenes.ContainsKey (name))
			{
				Console.WriteLine ("Level '" + name + "' can't be loaded: it is not a scene of this build.");
				return;
			}
			GameObject.scene.ToList ().ForEach (g => g.Remove ());
			scene = name;
			building = true;
			scenes[name] ();
			building = false;
			foreach (Component c in Live ())
			{
				if (!c.awoken)
				{
					Wake (c);
				}
			}
		}

		/// <summary>
		/// One frame: Start for new components, trigger messages, Update, then a pending LoadLevel.
		/// </summary>
		public static void Step (float dt)
		{
			Time.deltaTime = Time.smoothDeltaTime = dt;
			Time.time += dt;
			foreach (Component c in Live ())
			{
				if (!c.started && c is MonoBehaviour)
				{
					c.started = true;
					Call (c, "Start");
				}
			}
			Physics2D.Triggers ();
			foreach (Component c in Live ())
			{
				if (c.started)
				{
					Call (c, "Update");
				}
			}
			Input.down = false;
			Input.key = KeyCode.None;
			if (next != null)
			{
				string name = next;
				next = null;
				Load (name);
			}
		}

		/// <summary>
		/// A fresh start of the game: time 0, nothing held.
		/// </summary>
		public static void Launch ()
		{
			Time.time = 0;
			Input.held = false;
		}

		public static void Press (float x, float y)
		{
			Input.mousePosition = new Vector3 (x, y);
			Input.down = Input.held = true;
		}

		public static void Release ()
		{
			Input.held = false;
		}

		public static void PressKey (KeyCode key)
		{
			Input.key = key;
		}

		static IEnumerable<Component> Live ()
		{
			foreach (GameObject g in GameObject.scene.ToList ())
			{
				foreach (Component c in g.components.ToList ())
				{
					if (!c.gone && g.live)
					{
						yield return c;
					}
				}
			}
		}

		internal static IEnumerable<T> Active<T> () where T : Component
		{
			return GameObject.scene.Where (g => g.live).SelectMany (g => g.components.OfType<T> ()).ToList ();
		}

		internal static void Wake (Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				Call (c, "Awake");
			}
			Call (c, "OnEnable");
		}

		internal static void Enable (GameObject g)
		{
			g.components.ToList ().ForEach (Wake);
			foreach (Transform t in g.transform)
			{
				if (t.gameObject.activeSelf)
				{
					Enable (t.gameObject);
				}
			}
		}

		internal static bool Send (GameObject g, string method, params object[] args)
		{
			bool received = false;
			foreach (Component c in g.components.ToList ())
			{
				received |= Call (c, method, args);
			}
			return received;
		}

		/// <summary>
		/// Calls a script's method by name, private too; an exception is printed and the frame goes on, as in
		/// Unity.
		/// </summary>
		static bool Call (Component c, string method, params object[] args)
		{
			Type t = c.GetType ();
			if (!methods.TryGetValue ((t, method), out MethodInfo m))
			{
				m = t.GetMethods (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).FirstOrDefault (x => x.Name == method);
				methods[(t, method)] = m;
			}
			if (m == null || c.gone)
			{
				return false;
			}
			try
			{
				m.Invoke (c, m.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e)
			{
				Console.WriteLine (e.InnerException);
			}
			return true;
		}
	}
}
