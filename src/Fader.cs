/*
 * Made by Initiate.Fade: once start is set, the screen fades to fadeColor at fadeDamp per second,
 * fadeScene loads, and the screen fades back before the Fader removes itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Fader : MonoBehaviour {

	public bool start = false;
	public float fadeDamp = 0.0f;
	public string fadeScene;
	public Color fadeColor;

	float alpha = 0.0f;
	bool isFadeIn = false;

	void Awake () {
		// Kept through the load, so the new scene fades in under it.
		DontDestroyOnLoad (gameObject);
	}

	void Update () {
		if (!start)
			return;
		if (!isFadeIn) {
			alpha += fadeDamp * Time.deltaTime;
			if (alpha >= 1f) {
				alpha = 1f;
				isFadeIn = true;
				SceneManager.LoadScene (fadeScene);
			}
		} else {
			alpha -= fadeDamp * Time.deltaTime;
			if (alpha <= 0f) {
				start = false;
				Destroy (gameObject);
			}
		}
	}

	void OnGUI () {
		if (!start)
			return;
		// Covers the whole screen with the fade colour at the current alpha.
		fadeColor.a = alpha;
		GUI.color = fadeColor;
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);
	}
}
