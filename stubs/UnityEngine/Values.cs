/*
 * Stand-in for the Unity engine, not Unity's own code: the value types and static services that
 * the game's scripts call (vectors, colours, time, input, saved values, randomness, GUI, the
 * application), with only those members. Screen and world are one plane.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color black { get { return new Color (0, 0, 0, 1); } }
		public static Color white { get { return new Color (1, 1, 1, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains (Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>A running coroutine, as StartCoroutine hands it back for StopCoroutine.</summary>
	public class Coroutine
	{
		internal Coroutine () { }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	/// <summary>What the host set for this frame.</summary>
	public static class Input
	{
		internal static bool held, released, clicked;
		internal static KeyCode key;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown (KeyCode k) { return k != KeyCode.None && k == key; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && released; }
		public static bool GetButton (string buttonName) { return buttonName == "Fire1" && held; }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key) { return values.TryGetValue (key, out int v) ? v : 0; }

		public static void SetInt (string key, int value) {
			values [key] = value;
			Host.Print ("PlayerPrefs", key + " = " + value);
		}

		public static void Save () { }
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random ();

		/// <summary>The upper bound is excluded.</summary>
		public static int Range (int min, int max) { return generator.Next (min, max); }
	}

	public static class Application
	{
		public static void OpenURL (string url) { Host.Print ("Application", "OpenURL " + url); }
		public static void Quit () { Host.Quitting (); }
	}

	public static class Handheld
	{
		public static void Vibrate () { Host.Print ("Handheld", "Vibrate"); }
	}

	public static class Debug
	{
		public static void Log (object message) { Host.Print ("Debug", message.ToString ()); }
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public static Texture2D whiteTexture { get; } = new Texture2D ();
	}

	/// <summary>Immediate-mode GUI: a button is true in the frame of a click inside its rectangle; nothing is drawn.</summary>
	public static class GUI
	{
		public static Color color = Color.white;

		public static bool Button (Rect position, string text) { return Input.clicked && position.Contains (Input.mousePosition); }
		public static void DrawTexture (Rect position, Texture image) { }
	}

	public class Camera : Behaviour
	{
		public static Camera main { get; } = new Camera ();

		public Vector3 ScreenToWorldPoint (Vector3 position) { return position; }
	}
}
