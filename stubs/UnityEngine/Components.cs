/*
 * Stand-in for the Unity engine, not Unity's own code: the built-in components that the game's
 * scripts use, with only the members they call. Audio keeps the engine's timing: a source plays
 * from Play until its clip's length has passed, Stop, or its disabling. Each change a player would
 * see or hear is printed; nothing is drawn or heard.
 */
using UnityEngine.UI;

namespace UnityEngine
{
	/// <summary>A silent clip with a name and a length; the constructor is the host's, not the engine's API.</summary>
	public class AudioClip : Object
	{
		public readonly float length;

		public AudioClip (string name, float length) {
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake;
		float level = 1f;
		bool playing;
		double startedAt;

		public float volume {
			get { return level; }
			set {
				if (level != value)
					Host.Print (path, "AudioSource volume " + value);
				level = value;
			}
		}

		public bool isPlaying {
			get { return playing && enabled && gameObject.activeInHierarchy && clip != null && (loop || Host.now - startedAt < clip.length); }
		}

		public void Play () {
			playing = true;
			startedAt = Host.now;
			Host.Print (path, "AudioSource Play " + (clip != null ? clip.name : "no clip"));
		}

		public void Stop () { playing = false; }

		internal override void Awaken () {
			if (playOnAwake && enabled)
				Play ();
		}

		internal override void EnabledChanged () {
			Host.Print (path, "AudioSource enabled " + enabled);
			playing = false;
			if (enabled && playOnAwake)
				Play ();
		}
	}

	public class Animation : Behaviour
	{
		public void Play () { Host.Print (path, "Animation Play"); }
		public void Play (string animation) { Host.Print (path, "Animation Play " + animation); }
		public void Stop () { Host.Print (path, "Animation Stop"); }
	}

	public class ParticleSystem : Component
	{
		public void Play () { Host.Print (path, "ParticleSystem Play"); }
		public void Stop () { Host.Print (path, "ParticleSystem Stop"); }
	}

	/// <summary>No gravity or motion is simulated; the scale is only shown.</summary>
	public class Rigidbody2D : Component
	{
		float scale = 1f;

		public float gravityScale {
			get { return scale; }
			set {
				scale = value;
				Host.Print (path, "Rigidbody2D gravityScale " + value);
			}
		}
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1, 1);
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color = Color.white;

		internal override void EnabledChanged () { Host.Print (path, "Image enabled " + enabled); }
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>A load takes effect at the end of the frame.</summary>
	public static class SceneManager
	{
		public static void LoadScene (int sceneBuildIndex) { Host.RequestLoad (sceneBuildIndex); }
		public static void LoadScene (string sceneName) { Host.RequestLoad (sceneName); }
	}
}
