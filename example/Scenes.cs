/*
 * The host's part of the scenes: builds "Menu" (build index 0), "MainGame" (1) and "Demo" (by name
 * only) in code with the objects of shared/scenes.md, and sets the scripts' public fields as the
 * inspector would. Audio clips are silent placeholders with a name and a length; there is no art.
 * Objects with a collider stand 100 units apart, so nothing overlaps at the start.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Host.Load while its loading flag is set, so Print stays silent and Wake
/// returns at once. Components awaken only after the builder returns, when Load wakes every root.
/// Fields set after AddComponent are therefore already in place when Awake runs; for example,
/// appKey is set before AdsInappManager.Awake passes it to init.
/// </summary>
public static class Scenes
{
	public static void Register () {
		// Register must follow Host.Reset, which clears the scene tables. Registering a name again
		// replaces its builder, and index -1 gives Demo no build index.
		Host.AddScene (0, "Menu", Menu);
		Host.AddScene (1, "MainGame", MainGame);
		Host.AddScene (-1, "Demo", Demo);
	}

	static void Menu () {
		GameObject music = Make ("MusicManager", null);
		MusicManager musicManager = music.AddComponent<MusicManager> ();
		musicManager.songs = Clips ("song", 3);
		AudioSource player = music.AddComponent<AudioSource> ();
		// playOnAwake makes AudioSource.Awaken call Play when Load wakes the roots, so songs[0]
		// starts as soon as the scene is loaded.
		player.clip = musicManager.songs [0];
		player.loop = player.playOnAwake = true;

		GameObject sound = Make ("SoundManager", null);
		SoundManager soundManager = sound.AddComponent<SoundManager> ();
		sound.AddComponent<AudioSource> ();
		// Fields are filled by type: an AudioClip field gets one clip named after the field, and
		// any other field gets an array, with 4 clips for CHAR_NAME ("CHAR_NAME[0]" to
		// "CHAR_NAME[3]") and 2 otherwise. Every public field of SoundManager must be an AudioClip
		// or an AudioClip array, or SetValue throws.
		foreach (FieldInfo f in typeof (SoundManager).GetFields ())
			f.SetValue (soundManager, f.FieldType == typeof (AudioClip) ? Clip (f.Name) : (object)Clips (f.Name, f.Name == "CHAR_NAME" ? 4 : 2));

		Ads (null);
		GameObject popup = Make ("PopupCanvas", null);
		// QuitPopup is switched off before it is assigned, so its components stay unawakened until
		// it is activated. GameObject.Find also cannot reach it while it is hidden.
		popup.AddComponent<PopUpManager> ().ApplicationQuitPopup = Off (Make ("QuitPopup", popup));
		GameObject strip = Make ("BTNs", null);
		strip.AddComponent<Animation> ();
		Make ("MenuManager", null).AddComponent<MenuManagerScript> ().BTNs = strip;
	}

	static void Demo () {
		Make ("Demo", null).AddComponent<DemoScript> ().scene = "Menu";
	}

	static void MainGame () {
		GameObject canvas = Make ("Canvas", null);
		canvas.AddComponent<Animation> ();
		MainGAMEScript game = Make ("MainGAMEManager", canvas).AddComponent<MainGAMEScript> ();
		Ads (canvas);

		game.Selction_panel = Make ("Selction_panel", canvas);
		game.Selction_panel.AddComponent<Animation> ();
		game.selectEYEclose = new GameObject [4];
		game.Characters = new GameObject [4];
		game.MouthOpenCHAR = new GameObject [4];
		string[] patients = { "Chef", "Girl", "Boy", "Woman" };
		for (int i = 0; i < 4; i++) {
			game.selectEYEclose [i] = Off (Make ("EyeClose" + i, game.Selction_panel));
			game.Characters [i] = Off (Make (patients [i], canvas));
			// Each mouth point sits 200 units below the previous one, so MouthPos2 is at y = -1400
			// under its character. These points have no collider.
			game.MouthOpenCHAR [i] = Make ("MouthPos" + i, game.Characters [i], 0, -1000 - 200 * i);
		}
		game.Lips = Off (Make ("Lips", canvas));
		GameObject laimFace = Make ("Laim face", canvas);
		Img (laimFace, false);
		for (int i = 0; i < 2; i++) {
			GameObject half = Make (i.ToString (), laimFace);
			Img (half, false);
			Img (Make ("0", half), false);
			Img (Make ("1", half), false);
		}
		Make ("Eye Ball", canvas);

		game.Mouth_Open = Off (Make ("Mouth_Open", canvas));
		// The parent offsets (Tray 1000, XRayPanel 2000, toothFillUP 3000, Mouth_Open 0) keep the
		// groups apart, because Target places children at x = 100 * slot, y = 0 relative to their
		// parent. Overlap compares world positions, so the drill at (0, 1000) is clear of Spot at
		// (0, 0).
		game.Tray = Off (Make ("Tray", canvas, 0, 1000));
		game.Tray.AddComponent<Animation> ();
		// TrayForward starts visible and TrayBack starts hidden.
		game.tRAYbtn = new GameObject[] { Make ("TrayForward", canvas), Off (Make ("TrayBack", canvas)) };
		game.BTNs = Off (Make ("BTNs", canvas));
		game.BTNs.AddComponent<Animation> ();
		Make ("0", game.BTNs).AddComponent<Animation> ();
		game.Music_Off = Make ("Music_Off", canvas);
		Img (game.Music_Off, true);
		Img (Make ("0", game.Music_Off), false);
		game.PausePanel = Off (Make ("PausePanel", canvas));
		game.EXAMBOARD = Off (Make ("EXAMBOARD", canvas));
		for (int i = 0; i < 8; i++)
			Img (Make (i.ToString (), game.EXAMBOARD), false);
		game.Particle_Systemshine = Off (Make ("Particle Systemshine", canvas));
		game.Particle_Systemshine.AddComponent<Animation> ();
		game.MouthCleaner = Make ("MouthCleaner", canvas);
		game.MouthCleaner.AddComponent<Animation> ();
		game.Water_Splash = Make ("Water_Splash", canvas);

		game.germsPanel = Off (Make ("germsPanel", canvas));
		game.PANELGerms = new GameObject [4];
		for (int i = 0; i < 4; i++) {
			GameObject germ = game.PANELGerms [i] = Make ("Germ" + i, game.germsPanel);
			Img (germ, true);
			germ.AddComponent<Animation> ();
			Img (Make ("0", germ), false);
			Img (Make ("1", germ), false);
		}

		game.XRayPanel = Off (Make ("XRayPanel", canvas, 0, 2000));
		for (int n = 1; n <= 8; n++) {
			GameObject slot = Target ("Slot" + n, game.XRayPanel, n, "Puzzle Piece" + n);
			slot.AddComponent<ColliderScript> ();
			Img (slot, false);
			// This line replaces the (100n, 0) that Tool gave each piece, lifting it 200 units
			// above its slot, so piece and slot do not overlap at the start.
			Tool ("Piece" + n, game.XRayPanel, n, "Puzzle Piece" + n).transform.localPosition = new Vector3 (100 * n, 200, 0);
		}

		game.toothFillUP = Off (Make ("toothFillUP", canvas, 0, 3000));
		Target ("toothFillUP(1)", game.toothFillUP, 0, "toothFillUP").AddComponent<Animation> ();
		Target ("GermP", game.toothFillUP, 1, "GermP");
		Sound (Tool ("toolDrill", game.toothFillUP, 2, "toolDrill")).AddComponent<ColliderScript> ();

		// The targets, under Mouth_Open.
		GameObject mouth = game.Mouth_Open, target;
		// Spot is built with Make rather than Target, so it carries a CircleCollider2D of the
		// default radius 0.5 and no box.
		target = Make ("Spot", mouth, 0, 0, "Spot");
		target.AddComponent<CircleCollider2D> ();
		target.AddComponent<ColliderScript> ();
		target.AddComponent<Animation> ();
		Img (target, true);
		// game.Smell holds the child "0" with the particle system, not the Smell target itself.
		game.Smell = Make ("0", Target ("Smell", mouth, 1, "Smell"));
		game.Smell.AddComponent<ParticleSystem> ();
		target = Target ("food", mouth, 2, "Tweezer");
		Img (target, true);
		target.AddComponent<Rigidbody2D> ();
		Target ("xrayPoint", mouth, 3, "circle").AddComponent<ColliderScript> ();
		Target ("germ", mouth, 4, "germs");
		target = Target ("Yellowish", mouth, 5, "Yellowish");
		target.AddComponent<ColliderScript> ();
		Img (target, true);
		Make ("0", target).AddComponent<ParticleSystem> ();
		Target ("Pimple", mouth, 6, "Pimple").AddComponent<ColliderScript> ();
		Target ("dirt", mouth, 7, "Dirt").AddComponent<Rigidbody2D> ();
		target = Target ("teeth", mouth, 8, "TeethCurve2");
		target.AddComponent<ColliderScript> ();
		target.AddComponent<Animation> ();
		Target ("mouthOxygen", mouth, 9, "oxygen").AddComponent<ColliderScript> ();
		target = Target ("Black Teeth", mouth, 10, "Black Teeth");
		target.AddComponent<ColliderScript> ();
		target.AddComponent<Animation> ();
		target.AddComponent<Rigidbody2D> ();
		Img (Make ("0", target), false);
		Target ("Teeth07", mouth, 11, "Teeth07").AddComponent<ColliderScript> ();
		Target ("Teeth08", mouth, 12, "Teeth08").AddComponent<ColliderScript> ();
		Target ("mouthWater", mouth, 13, "Water");

		// The tools, on the tray.
		GameObject tray = game.Tray, tool;
		// Nine of the twelve tools share a tag with a mouth target; for example, the drill and
		// Spot are both tagged "Spot". The toothBrush, braces and plaier tools do not share one.
		// Sound gives a tool a clip without playOnAwake, so the clip stays silent until Play is
		// called.
		Sound (Tool ("drill", tray, 0, "Spot"));
		tool = Sound (Tool ("spray", tray, 1, "Smell"));
		tool.AddComponent<ColliderScript> ();
		Make ("0", tool).AddComponent<ParticleSystem> ();
		tool = Sound (Tool ("tweezer", tray, 2, "Tweezer"));
		tool.AddComponent<ColliderScript> ();
		Img (tool, true);
		Img (Make ("0", tool), false);
		Img (Make ("1", tool), false);
		tool = Tool ("circle", tray, 3, "circle");
		tool.AddComponent<Animation> ();
		Img (tool, true);
		tool = Sound (Tool ("germKiller", tray, 4, "germs"));
		tool.AddComponent<ColliderScript> ();
		Img (Make ("0", tool), false);
		Img (Make ("1", tool), false);
		Sound (Tool ("toothBrush", tray, 5, "toothBrush"));
		Tool ("pimpleTool", tray, 6, "Pimple");
		Sound (Tool ("scraper", tray, 7, "Dirt")).AddComponent<ColliderScript> ();
		Tool ("braces", tray, 8, "TeethCurve1").AddComponent<Animation> ();
		tool = Tool ("oxygen", tray, 9, "oxygen");
		Img (tool, true);
		tool.AddComponent<Animation> ();
		Img (Make ("0", tool), false);
		tool = Tool ("plaier", tray, 10, "plaier");
		Img (tool, true);
		Img (Make ("0", tool), false);
		// game.Water holds the tool on the tray; the matching mouth target is mouthWater.
		game.Water = Tool ("water", tray, 11, "Water");
		game.Water.AddComponent<ColliderScript> ();
		game.Water.AddComponent<Animation> ();
	}

	/// <summary>
	/// The parent is set before localPosition, so x and y are relative to the parent. With a null
	/// parent the object is a root, which Load wakes and which the next Load destroys unless it is
	/// kept.
	/// </summary>
	static GameObject Make (string name, GameObject parent, float x = 0, float y = 0, string tag = "Untagged") {
		GameObject g = new GameObject (name);
		g.tag = tag;
		if (parent != null)
			g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3 (x, y, 0);
		return g;
	}

	/// <summary>A target or puzzle slot at place `slot` of its parent, with a box collider.</summary>
	static GameObject Target (string name, GameObject parent, int slot, string tag) {
		// The box keeps BoxCollider2D's default size of 1 by 1, so places 100 units apart never
		// overlap.
		GameObject g = Make (name, parent, 100 * slot, 0, tag);
		g.AddComponent<BoxCollider2D> ();
		return g;
	}

	static GameObject Tool (string name, GameObject parent, int slot, string tag) {
		GameObject g = Target (name, parent, slot, tag);
		// Commands.Drag refuses any object that lacks this DragingScript.
		g.AddComponent<DragingScript> ();
		return g;
	}

	static GameObject Sound (GameObject g) {
		g.AddComponent<AudioSource> ().clip = Clip (g.name);
		return g;
	}

	static void Ads (GameObject parent) {
		// With a null parent, as in Menu, this object is a root; in MainGame it sits under Canvas.
		AdsInappManager ads = Make ("AdsInappManager", parent).AddComponent<AdsInappManager> ();
		ads.appKey = "example-app-key";
		ads.moreAppsURL = "https://example.com/more-apps";
		ads.rateUsURL = "https://example.com/rate";
		ads.privacyPolicyURL = "https://example.com/privacy";
	}

	static GameObject Off (GameObject g) {
		// During a build, SetActive only records the flag, because Print and Wake are silenced.
		// The object then misses the wake at load and awakens only when it is activated later.
		g.SetActive (false);
		return g;
	}

	static void Img (GameObject g, bool on) {
		// An Image starts enabled, so `on` = true changes nothing, and a change to false prints
		// nothing while loading.
		g.AddComponent<Image> ().enabled = on;
	}

	static AudioClip Clip (string name) {
		// Every clip lasts 0.9 s, which is about 45 steps of 0.02 s. After that, a source that is
		// not looping reports isPlaying as false.
		return new AudioClip (name, 0.9f);
	}

	static AudioClip[] Clips (string name, int count) {
		AudioClip[] clips = new AudioClip [count];
		// For example, Clips ("song", 3) gives clips named "song[0]", "song[1]" and "song[2]".
		for (int i = 0; i < count; i++)
			clips [i] = Clip (name + "[" + i + "]");
		return clips;
	}
}
