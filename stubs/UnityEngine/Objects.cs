// Stand-in for the Unity engine's objects (UnityEngine): not the engine, only a plain runner of the
// game's scripts. GameObjects with their components and Transforms, and the behaviours' lifecycle
// (Awake, OnEnable, Start, Update, OnDisable) as Host runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool (Object o)
		{
			return (object)o != null && !o.destroyed;
		}

		/// <summary>
		/// Copies a GameObject, its components' field values and its children; the copy's behaviours
		/// then start as new ones.
		/// </summary>
		public static Object Instantiate (Object original)
		{
			GameObject copy = Host.Copy ((GameObject)original, null);
			Host.Awaken (copy);
			return copy;
		}

		public static void Destroy (Object obj, float t = 0f)
		{
			Host.destroyQueue.Add (new KeyValuePair<Object, double> (obj, Host.now + t));
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			components.Add (new Transform { gameObject = this });
			Host.objects.Add (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public static GameObject Find (string name)
		{
			// A name with slashes finds nothing in this stub, unlike Unity, which follows it as a
			// path through the hierarchy.
			return Host.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		Component AddComponent (Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes (typeof(RequireComponent), true))
				if (!components.Any (c => required.type.IsInstanceOfType (c)))
					AddComponent (required.type);
			Component component = (Component)Activator.CreateInstance (type, true);
			component.gameObject = this;
			components.Add (component);
			if (activeInHierarchy)
				Host.Awaken (component);
			return component;
		}

		/// <summary>
		/// Calls the method on every MonoBehaviour here that has it, disabled ones too.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ())
				received |= Host.Call (behaviour, methodName, value);
			if (!received)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		public void SetActive (bool value)
		{
			if (active == value)
				return;
			List<GameObject> tree = Host.Tree (this);
			bool[] before = tree.Select (g => g.activeInHierarchy).ToArray ();
			active = value;
			for (int i = 0; i < tree.Count; i++)
				if (before [i] != tree [i].activeInHierarchy)
					foreach (MonoBehaviour behaviour in tree [i].components.OfType<MonoBehaviour> ().ToList ())
						if (value)
							Host.Awaken (behaviour);
						else
							Host.Disable (behaviour);
		}
	}

	public class Component : Object
	{
		[NonSerialized] public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponentsInChildren<T> ()
		{
			return Host.Tree (gameObject).Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<T> ()).ToArray ();
		}
	}

	/// <summary>
	/// Position is world position: a child keeps its offset from its parent. Rotation is kept as
	/// Euler angles.
	/// </summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 eulerAngles;

		/// <summary>
		/// Parent rotation and scale never move a child's world position in this stub, unlike
		/// Unity, where a child follows its parent's rotation and scale as well as its position.
		/// </summary>
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent { get { return parentTransform; } set { SetParent (value); } }
		public int childCount { get { return children.Count; } }

		public void SetParent (Transform newParent)
		{
			Vector3 world = position;
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add (this);
			position = world;
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void DetachChildren ()
		{
			foreach (Transform child in children.ToList ())
				child.SetParent (null);
		}

		public void Rotate (Vector3 eulers)
		{
			// Only adds the angles to eulerAngles in this stub, whereas Unity composes the
			// rotation in the object's local space, so turns about more than one axis differ.
			eulerAngles = eulerAngles + eulers;
		}

		public void Translate (float x, float y, float z)
		{
			// Moves along world axes in this stub, unlike Unity, whose Translate moves along the
			// object's own rotated axes by default.
			position = position + new Vector3 (x, y, z);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value)
					return;
				isEnabled = value;
				MonoBehaviour behaviour = this as MonoBehaviour;
				if (behaviour != null && behaviour.awoken && gameObject.activeInHierarchy)
					Host.Call (behaviour, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine)
		{
			Host.Step (new Host.Routine { owner = this, body = routine });
		}

		public void StartCoroutine (string methodName)
		{
			Host.Call (this, methodName);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			StartCoroutine (Repeat (methodName, time, repeatRate));
		}

		IEnumerator Repeat (string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds (time);
			while (true) {
				Host.Call (this, methodName);
				yield return new WaitForSeconds (repeatRate);
			}
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}
}
