// The host's part of the Unity engine stand-in, the one thing beyond Unity's surface: a small driver
// that the example and the tests share. It supplies the levels and loads one, runs frames as Unity
// would (mouse messages, Start, Update, coroutines, destroys, level loads), moves the pointer, holds
// keys and sets the tilt. Every line the stand-ins write goes to stdout and to Log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 0.02f;
		public static readonly List<string> Log = new List<string> ();
		public static readonly List<string> Errors = new List<string> ();

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double wakeAt;
			public int frame;
		}

		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Routine> routines = new List<Routine> ();
		internal static List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>> ();
		internal static KeyValuePair<string, Action>[] levels = { };
		internal static int level = -1, nextLevel = -1, frame;
		internal static double now;
		internal static bool quit, pressedNow;
		internal static Vector3 pointer, tilt;
		internal static HashSet<KeyCode> keysHeld = new HashSet<KeyCode> (), keysDown = new HashSet<KeyCode> ();
		static bool held, releasing;
		static GameObject pressed;
		static Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo> ();

		/// <summary>
		/// Forgets the last run (its scene, PlayerPrefs, time and input) and supplies the levels in
		/// build order, each with the code that creates its objects.
		/// </summary>
		public static void Start (params (string name, Action build)[] buildOrder)
		{
			Unload ();
			routines.Clear ();
			PlayerPrefs.values.Clear ();
			Log.Clear ();
			Errors.Clear ();
			levels = buildOrder.Select (l => new KeyValuePair<string, Action> (l.name, l.build)).ToArray ();
			level = nextLevel = -1;
			now = frame = 0;
			Time.timeScale = 1;
			quit = pressedNow = held = releasing = false;
			keysHeld.Clear ();
			keysDown.Clear ();
			tilt = new Vector3 ();
		}

		/// <summary>
		/// Destroys the current scene's objects and creates the level's.
		/// </summary>
		public static void Load (int index)
		{
			Unload ();
			level = index;
			Say ("Level " + index + " loaded: " + levels [index].Key);
			levels [index].Value ();
		}

		public static void Load (string name)
		{
			Load (IndexOf (name));
		}

		internal static int IndexOf (string levelName)
		{
			return Array.FindIndex (levels, l => l.Key == levelName);
		}

		/// <summary>
		/// Destroys the current scene's objects, and what was to be destroyed with them.
		/// </summary>
		static void Unload ()
		{
			foreach (GameObject g in objects.ToList ())
				if (g.transform.parent == null)
					Kill (g);
			destroyQueue.Clear ();
		}

		/// <summary>
		/// Runs this many seconds of frames, or fewer once the game has quit.
		/// </summary>
		public static void Run (float seconds)
		{
			for (int i = (int)Math.Round (seconds / FrameTime); i > 0 && !quit; i--)
				Frame ();
		}

		public static void Frame ()
		{
			frame++;
			now += (double)FrameTime * Time.timeScale;
			if (pressedNow) {
				pressed = Hit ();
				Send (pressed, "OnMouseDown");
			} else if (releasing) {
				releasing = false;
				Send (pressed, "OnMouseUp");
				pressed = null;
			} else if (held)
				Send (pressed, "OnMouseDrag");
			List<MonoBehaviour> behaviours = Behaviours ();
			foreach (MonoBehaviour b in behaviours)
				if (!b.started && b.enabled) {
					b.started = true;
					Call (b, "Start");
				}
			foreach (MonoBehaviour b in behaviours)
				if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
					Call (b, "Update");
			foreach (Routine r in routines.ToList ())
				if (routines.Contains (r) && r.frame < frame && r.wakeAt <= now + 1e-4)
					Step (r);
			foreach (KeyValuePair<Object, double> d in destroyQueue.ToList ())
				if (d.Value <= now + 1e-4) {
					destroyQueue.Remove (d);
					Kill (d.Key);
				}
			if (nextLevel >= 0) {
				int index = nextLevel;
				nextLevel = -1;
				Load (index);
			}
			pressedNow = false;
			keysDown.Clear ();
		}

		/// <summary>
		/// Presses the pointer at a world point; what is under it gets OnMouseDown in the next frame.
		/// </summary>
		public static void Press (float x, float y)
		{
			Move (x, y);
			pressedNow = held = true;
		}

		public static void Move (float x, float y)
		{
			pointer = Camera.main.WorldToScreenPoint (x, y);
		}

		public static void Release ()
		{
			held = false;
			releasing = true;
		}

		public static void Click (float x, float y)
		{
			Press (x, y);
			Frame ();
			Release ();
			Frame ();
		}

		public static void Click (GameObject target)
		{
			Click (target.transform.position.x, target.transform.position.y);
		}

		public static void Key (KeyCode key, bool down)
		{
			if (down) {
				keysHeld.Add (key);
				keysDown.Add (key);
			} else
				keysHeld.Remove (key);
		}

		public static void Tilt (Vector3 acceleration)
		{
			tilt = acceleration;
		}

		internal static void Say (string line)
		{
			Console.WriteLine (line);
			Log.Add (line);
		}

		/// <summary>
		/// The object of the nearest enabled collider under the pointer, z left aside; nothing off the
		/// screen is hit.
		/// </summary>
		internal static GameObject Hit ()
		{
			if (pointer.x < 0 || pointer.x > Screen.width || pointer.y < 0 || pointer.y > Screen.height)
				return null;
			Vector3 p = Camera.main.ScreenToWorldPoint (pointer);
			GameObject hit = null;
			foreach (GameObject g in objects) {
				Collider c = g.GetComponent<Collider> ();
				if (c == null || !c.enabled || !g.activeInHierarchy)
					continue;
				Bounds b = c.bounds;
				if (p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y && p.y <= b.max.y
					&& (hit == null || g.transform.position.z < hit.transform.position.z))
					hit = g;
			}
			return hit;
		}

		static void Send (GameObject target, string message)
		{
			if (target && target.activeInHierarchy)
				foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour> ().ToList ())
					if (b.enabled)
						Call (b, message);
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ())
				.Where (b => b.awoken && !b.destroyed).ToList ();
		}

		/// <summary>
		/// Calls a method of the behaviour by name, public or private, with the value where it takes
		/// one parameter; one that returns IEnumerator runs as a coroutine. Says whether it was found.
		/// </summary>
		internal static bool Call (MonoBehaviour b, string name, object value = null)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string> (b.GetType (), name);
			if (!methods.ContainsKey (key)) {
				methods [key] = null;
				for (Type t = b.GetType (); t != typeof(MonoBehaviour) && methods [key] == null; t = t.BaseType)
					methods [key] = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length <= 1);
			}
			MethodInfo method = methods [key];
			if (method == null)
				return false;
			try {
				IEnumerator routine = method.Invoke (b, method.GetParameters ().Length == 1 ? new[] { value } : null) as IEnumerator;
				if (routine != null)
					b.StartCoroutine (routine);
			} catch (Exception e) {
				Debug.LogError (e.InnerException ?? e);
			}
			return true;
		}

		/// <summary>
		/// Runs a coroutine to its next yield and says when it wakes: the next frame, or once the
		/// WaitForSeconds have passed in scaled time.
		/// </summary>
		internal static void Step (Routine r)
		{
			routines.Remove (r);
			if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
				return;
			try {
				if (!r.body.MoveNext ())
					return;
			} catch (Exception e) {
				Debug.LogError (e);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.wakeAt = now + (wait == null ? 0 : wait.seconds);
			r.frame = frame;
			routines.Add (r);
		}

		internal static List<GameObject> Tree (GameObject root)
		{
			List<GameObject> tree = new List<GameObject> { root };
			foreach (Transform child in root.transform.children)
				tree.AddRange (Tree (child.gameObject));
			return tree;
		}

		internal static void Awaken (GameObject root)
		{
			foreach (GameObject g in Tree (root))
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToList ())
						Awaken (c);
		}

		/// <summary>
		/// Awake the first time, then OnEnable if enabled.
		/// </summary>
		internal static void Awaken (Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null)
				return;
			if (!b.awoken) {
				b.awoken = true;
				Call (b, "Awake");
			}
			if (b.enabled && !b.destroyed)
				Call (b, "OnEnable");
		}

		/// <summary>
		/// OnDisable if enabled; its coroutines end.
		/// </summary>
		internal static void Disable (MonoBehaviour b)
		{
			if (b.awoken && b.enabled)
				Call (b, "OnDisable");
			routines.RemoveAll (r => r.owner == b);
		}

		/// <summary>
		/// Destroys the object or component now.
		/// </summary>
		internal static void Kill (Object o)
		{
			if (o == null || o.destroyed)
				return;
			Component component = o as Component;
			if (component != null) {
				if (component is MonoBehaviour && component.gameObject.activeInHierarchy)
					Disable ((MonoBehaviour)component);
				component.destroyed = true;
				component.gameObject.components.Remove (component);
				return;
			}
			GameObject root = (GameObject)o;
			foreach (GameObject g in Tree (root)) {
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ())
					if (g.activeInHierarchy)
						Disable (b);
				foreach (Component c in g.components)
					c.destroyed = true;
				g.destroyed = true;
				objects.Remove (g);
			}
			if (root.transform.parent != null)
				root.transform.parent.children.Remove (root.transform);
		}

		/// <summary>
		/// A copy of the object with its components' field values and its children, not yet awake.
		/// </summary>
		internal static GameObject Copy (GameObject original, Transform parent)
		{
			GameObject copy = new GameObject (parent == null ? original.name + "(Clone)" : original.name) { tag = original.tag, active = original.active };
			copy.transform.SetParent (parent);
			copy.transform.position = original.transform.position;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.eulerAngles = original.transform.eulerAngles;
			foreach (Component c in original.components.Skip (1)) {
				Component n = (Component)Activator.CreateInstance (c.GetType (), true);
				for (Type t = c.GetType (); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsNotSerialized && !typeof(Delegate).IsAssignableFrom (f.FieldType))
							f.SetValue (n, f.GetValue (c));
				n.gameObject = copy;
				copy.components.Add (n);
			}
			foreach (Transform child in original.transform.children.ToList ())
				Copy (child.gameObject, copy.transform);
			return copy;
		}
	}
}
