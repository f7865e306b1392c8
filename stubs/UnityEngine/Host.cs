/*
 * Stand-in for the Unity engine, not Unity's own code: the host-facing part, which is not the
 * engine's API. The host registers scene builders, loads the first scene, sets the input, steps
 * frames and resets everything; each frame keeps the engine's order and rules for Start, Update,
 * 2D triggers, coroutines, OnGUI, destruction and scene loads. What a player would see or hear
 * goes to Output as one line with the game time. Nothing is drawn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Routine : Coroutine
		{
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal double at;
			internal int frame;
		}

		/// <summary>Where the printed lines go.</summary>
		public static Action<string> Output = Console.WriteLine;

		/// <summary>Set by Application.Quit.</summary>
		public static bool Quit { get; private set; }

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Routine> routines = new List<Routine> ();
		internal static double now;
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>> ();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static readonly Dictionary<int, string> sceneNames = new Dictionary<int, string> ();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo> ();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();
		static string pendingScene;
		static bool loading;
		static int frame;
		const double Slack = 1e-4;

		/// <summary>Registers a scene builder; index -1 loads by name only.</summary>
		public static void AddScene (int index, string name, Action build) {
			scenes [name] = build;
			if (index >= 0)
				sceneNames [index] = name;
		}

		/// <summary>Loads a scene at once, as the player does with the first scene.</summary>
		public static void Load (string name) {
			if (!scenes.ContainsKey (name)) {
				Output ("no scene named " + name);
				return;
			}
			foreach (GameObject g in objects.ToArray ())
				if (g.transform.parent == null && !g.kept)
					Kill (g, true);
			Print ("SceneManager", "scene " + name + " loaded");
			loading = true;
			scenes [name] ();
			loading = false;
			foreach (GameObject g in objects.ToArray ())
				if (g.transform.parent == null)
					Wake (g);
		}

		/// <summary>The input of the coming frame; the key, the release and the click last one frame.</summary>
		public static void SetInput (Vector3 pointer, bool held, bool released = false, bool clicked = false, KeyCode key = KeyCode.None) {
			Input.mousePosition = pointer;
			Input.held = held;
			Input.released = released;
			Input.clicked = clicked;
			Input.key = key;
		}

		/// <summary>One frame: Start, Update, 2D triggers, coroutines, OnGUI, then destruction and scene load.</summary>
		public static void Step (float deltaTime) {
			frame++;
			now += deltaTime;
			Time.deltaTime = deltaTime;
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.started && Live (b)) {
					b.started = true;
					Send (b, "Start");
				}
			foreach (MonoBehaviour b in Behaviours ())
				if (b.started && Live (b))
					Send (b, "Update");
			Triggers ();
			foreach (Routine r in routines.ToArray ()) {
				if (!routines.Contains (r))
					continue;
				if (!r.owner || !r.owner.gameObject.activeInHierarchy)
					routines.Remove (r);
				else if (r.frame < frame && now + Slack >= r.at)
					Advance (r);
			}
			foreach (MonoBehaviour b in Behaviours ())
				if (Live (b))
					Send (b, "OnGUI");
			foreach (KeyValuePair<Object, double> d in doomed.ToArray ())
				if (now + Slack >= d.Value) {
					doomed.Remove (d);
					Kill (d.Key, false);
				}
			if (pendingScene != null) {
				string name = pendingScene;
				pendingScene = null;
				Load (name);
			}
			Input.released = Input.clicked = false;
			Input.key = KeyCode.None;
		}

		/// <summary>Destroys every object and forgets scenes, time, input and saved values (for tests).</summary>
		public static void Reset () {
			foreach (GameObject g in objects.ToArray ())
				if (g.transform.parent == null)
					Kill (g, true);
			routines.Clear ();
			doomed.Clear ();
			touching.Clear ();
			scenes.Clear ();
			sceneNames.Clear ();
			PlayerPrefs.values.Clear ();
			pendingScene = null;
			now = 0;
			frame = 0;
			Quit = false;
			SetInput (new Vector3 (), false);
		}

		internal static void Print (string who, string what) {
			if (!loading)
				Output ("[" + ((float)now).ToString ("0.00", CultureInfo.InvariantCulture) + "] " + who + ": " + what);
		}

		internal static void Quitting () {
			Print ("Application", "Quit");
			Quit = true;
		}

		internal static void RequestLoad (int index) {
			if (sceneNames.ContainsKey (index))
				pendingScene = sceneNames [index];
			else
				Output ("no scene with build index " + index);
		}

		internal static void RequestLoad (string name) { pendingScene = name; }

		/// <summary>Calls a message by name on one behaviour, private methods included; an exception is printed, as the engine logs it.</summary>
		internal static void Send (MonoBehaviour b, string message, params object[] args) {
			Type type = b.GetType ();
			MethodInfo m;
			if (!messages.TryGetValue ((type, message), out m))
				messages [(type, message)] = m = type.GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			try {
				m.Invoke (b, m.GetParameters ().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e) {
				Print (b.path, type.Name + "." + message + " threw " + e.InnerException.GetType ().Name);
			}
		}

		/// <summary>Awakens the components of an object that is active, and of its children, once each.</summary>
		internal static void Wake (GameObject g) {
			if (loading || !g || !g.activeInHierarchy)
				return;
			foreach (Component c in g.components.ToArray ())
				if (!c.awoken && c && g) {
					c.awoken = true;
					c.Awaken ();
				}
			foreach (Transform t in g.transform.children.ToArray ())
				Wake (t.gameObject);
		}

		internal static void DestroyLater (Object o, float delay) {
			if (o)
				doomed.Add (new KeyValuePair<Object, double> (o, now + delay));
		}

		/// <summary>Destroys at once: a component leaves its object; an object goes with its children.</summary>
		internal static void Kill (Object o, bool quiet) {
			if (!o)
				return;
			Component c = o as Component;
			if (c != null) {
				c.gameObject.components.Remove (c);
				Gone (c);
				return;
			}
			GameObject g = (GameObject)o;
			if (!quiet)
				Print (g.path, "destroyed");
			foreach (Transform t in g.transform.children.ToArray ())
				Kill (t.gameObject, true);
			objects.Remove (g);
			g.transform.parent = null;
			foreach (Component part in g.components.ToArray ())
				Gone (part);
			g.destroyed = true;
		}

		static void Gone (Component c) {
			if (c is MonoBehaviour && c.awoken)
				Send ((MonoBehaviour)c, "OnDestroy");
			c.destroyed = true;
		}

		internal static Coroutine StartRoutine (MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			routines.Add (r);
			Advance (r);
			return r;
		}

		static void Advance (Routine r) {
			bool more = false;
			try {
				more = r.body.MoveNext ();
			}
			catch (Exception e) {
				Print (r.owner.path, "coroutine threw " + e.GetType ().Name);
			}
			if (!more) {
				routines.Remove (r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.at = now + (wait == null ? 0 : wait.seconds);
			r.frame = frame;
		}

		static List<MonoBehaviour> Behaviours () {
			List<MonoBehaviour> all = new List<MonoBehaviour> ();
			foreach (GameObject g in objects)
				foreach (Component c in g.components)
					if (c is MonoBehaviour)
						all.Add ((MonoBehaviour)c);
			return all;
		}

		static bool Live (Behaviour b) { return b && b.enabled && b.awoken && b.gameObject.activeInHierarchy; }

		/// <summary>Enter on both sides in the first frame two live colliders overlap; exit when they part.</summary>
		static void Triggers () {
			List<Collider2D> live = new List<Collider2D> ();
			foreach (GameObject g in objects)
				foreach (Component c in g.components)
					if (c is Collider2D && Live ((Collider2D)c))
						live.Add ((Collider2D)c);
			HashSet<(Collider2D, Collider2D)> overlapping = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
					if (live [i].gameObject != live [j].gameObject && Overlap (live [i], live [j]))
						overlapping.Add ((live [i], live [j]));
			foreach ((Collider2D a, Collider2D b) in overlapping)
				if (!touching.Contains ((a, b))) {
					Tell (a, "OnTriggerEnter2D", b);
					Tell (b, "OnTriggerEnter2D", a);
				}
			foreach ((Collider2D a, Collider2D b) in touching)
				if (!overlapping.Contains ((a, b)) && a && b) {
					Tell (a, "OnTriggerExit2D", b);
					Tell (b, "OnTriggerExit2D", a);
				}
			touching = overlapping;
		}

		static void Tell (Collider2D to, string message, Collider2D other) {
			foreach (Component c in to.gameObject.components.ToArray ())
				if (c is MonoBehaviour && Live ((MonoBehaviour)c))
					Send ((MonoBehaviour)c, message, other);
		}

		static bool Overlap (Collider2D a, Collider2D b) {
			Vector3 d = a.transform.position - b.transform.position;
			float dx = Math.Abs (d.x), dy = Math.Abs (d.y);
			CircleCollider2D ca = a as CircleCollider2D, cb = b as CircleCollider2D;
			if (ca != null && cb != null)
				return dx * dx + dy * dy < (ca.radius + cb.radius) * (ca.radius + cb.radius);
			if (ca != null || cb != null) {
				Vector2 size = ((BoxCollider2D)(ca != null ? b : a)).size;
				float r = (ca ?? cb).radius, ex = Math.Max (0f, dx - size.x / 2), ey = Math.Max (0f, dy - size.y / 2);
				return ex * ex + ey * ey < r * r;
			}
			Vector2 sa = ((BoxCollider2D)a).size, sb = ((BoxCollider2D)b).size;
			return dx < (sa.x + sb.x) / 2 && dy < (sa.y + sb.y) / 2;
		}
	}
}
