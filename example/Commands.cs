/*
 * The typed commands of the start, one a line: wait S, press OBJECT METHOD [N], key NAME,
 * drag TOOL TARGET [S] and click X Y. They drive the stand-in engine as a player's input would.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Commands
{
	/// <summary>The fixed frame step, in seconds.</summary>
	public const float FrameStep = 0.02f;

	/// <summary>Resets the engine, registers the scenes and loads the first one.</summary>
	public static void Start (string scene) {
		Host.Reset ();
		Scenes.Register ();
		Host.Load (scene);
	}

	public static void Run (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		float number;
		if (words.Length == 0)
			return;
		if (words [0] == "wait" && words.Length == 2 && Parse (words [1], out number))
			Wait (number);
		else if (words [0] == "press" && (words.Length == 3 || words.Length == 4 && int.TryParse (words [3], out _)))
			Press (words);
		else if (words [0] == "key" && words.Length == 2 && Enum.TryParse (words [1], out KeyCode key) && key != KeyCode.None) {
			Host.SetInput (Input.mousePosition, false, key: key);
			Host.Step (FrameStep);
		}
		else if (words [0] == "drag" && words.Length >= 3) {
			bool timed = Parse (words [words.Length - 1], out number) && words.Length > 3;
			Drag (words [1], string.Join (" ", words, 2, words.Length - (timed ? 3 : 2)), timed ? number : 0.5f);
		}
		else if (words [0] == "click" && words.Length == 3 && Parse (words [1], out number) && Parse (words [2], out float y)) {
			Host.SetInput (new Vector3 (number, y, 0), false, clicked: true);
			Host.Step (FrameStep);
		}
		else
			Host.Output ("not understood: " + line);
	}

	static bool Parse (string word, out float number) {
		return float.TryParse (word, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
	}

	static void Wait (float seconds) {
		for (int i = (int)Math.Round (seconds / FrameStep); i > 0 && !Host.Quit; i--)
			Host.Step (FrameStep);
	}

	static GameObject Find (string name) {
		GameObject g = GameObject.Find (name);
		if (g == null)
			Host.Output ("no active object named " + name);
		return g;
	}

	/// <summary>A UI button's click: the public method of the script on the object, with the int when given.</summary>
	static void Press (string[] words) {
		GameObject g = Find (words [1]);
		if (g == null)
			return;
		MonoBehaviour script = g.GetComponent<MonoBehaviour> ();
		object[] args = words.Length == 4 ? new object[] { int.Parse (words [3]) } : new object[0];
		MethodInfo method = script == null ? null : script.GetType ().GetMethod (words [2], args.Select (a => a.GetType ()).ToArray ());
		if (method == null)
			Host.Output ("no method " + words [2] + " on " + words [1]);
		else
			Invoke (() => method.Invoke (script, args));
	}

	/// <summary>Pointer down on the tool and held 1 s, moved onto the target for the given time, then released.</summary>
	static void Drag (string toolName, string targetName, float seconds) {
		GameObject tool = Find (toolName), target = tool == null ? null : Find (targetName);
		if (tool == null || target == null)
			return;
		DragingScript draging = tool.GetComponent<DragingScript> ();
		if (draging == null) {
			Host.Output (toolName + " is not a tool");
			return;
		}
		Host.SetInput (tool.transform.position, true);
		Invoke (draging.OneDown);
		Wait (1f);
		Host.SetInput (target.transform.position, true);
		Wait (seconds);
		Host.SetInput (target.transform.position, false, released: true);
		Host.Step (FrameStep);
	}

	/// <summary>An exception in a button's handler is printed, as the engine logs it, and the run goes on.</summary>
	static void Invoke (Action handler) {
		try {
			handler ();
		}
		catch (Exception e) {
			Host.Output ("exception: " + (e.InnerException ?? e).GetType ().Name);
		}
	}
}
