/*
 * Stand-in for the Unity engine, not Unity's own code: objects, game objects, components, transforms
 * and behaviours, with only the members that the game's scripts call. Their rules live in Host.cs.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>The name with its parents', as the printed lines show it.</summary>
		internal virtual string path { get { return name; } }

		/// <summary>False for null and for a destroyed object, as `if (instance)` expects.</summary>
		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }

		public static void Destroy (Object o) { Destroy (o, 0f); }
		public static void Destroy (Object o, float t) { Host.DestroyLater (o, t); }
		public static void DestroyImmediate (Object o) { Host.Kill (o, false); }

		public static void DontDestroyOnLoad (Object o) {
			GameObject g = o as GameObject ?? ((Component)o).gameObject;
			g.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeSelf = true, kept;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject () : this ("New Game Object") { }

		public GameObject (string name) {
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Host.objects.Add (this);
		}

		internal override string path {
			get { return transform.parent == null ? name : transform.parent.gameObject.path + "/" + name; }
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			if (activeSelf == value)
				return;
			activeSelf = value;
			Host.Print (path, value ? "SetActive true" : "SetActive false");
			Host.Wake (this);
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			Host.Wake (this);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					return (T)c;
			return null;
		}

		/// <summary>The first active object of that name, or null; inactive objects are not found.</summary>
		public static GameObject Find (string name) {
			foreach (GameObject g in Host.objects)
				if (g.name == name && g.activeInHierarchy)
					return g;
			return null;
		}
	}

	public class Component : Object
	{
		internal bool awoken;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override string path { get { return gameObject.path; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }

		/// <summary>What the component does when its object is first active: Awake, play on awake.</summary>
		internal virtual void Awaken () { }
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
				EnabledChanged ();
			}
		}

		internal virtual void EnabledChanged () { }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs at once up to the first yield; the rest resumes in later frames.</summary>
		public Coroutine StartCoroutine (IEnumerator routine) { return Host.StartRoutine (this, routine); }

		/// <summary>Stops the coroutine that StartCoroutine handed back.</summary>
		public void StopCoroutine (Coroutine routine) { Host.routines.Remove (routine as Host.Routine); }

		internal override void Awaken () { Host.Send (this, "Awake"); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 localEulerAngles;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		/// <summary>World position: a child's follows its parent's (translation only).</summary>
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public void Rotate (Vector3 eulers) { localEulerAngles = localEulerAngles + eulers; }

		public Transform GetChild (int index) { return children [index]; }

		[Obsolete]
		public int GetChildCount () { return children.Count; }
	}
}
