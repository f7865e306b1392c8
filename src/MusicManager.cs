/*
 * Keeps a single music player alive across scenes and can step through its song list.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicManager : MonoBehaviour {


	public AudioClip[] songs;
	public int currentSong ;

	static MusicManager instance = null;

	/// <summary>
	/// A second copy, such as one made by reloading the menu scene, is destroyed at once, so the
	/// first one keeps playing.
	/// </summary>
	void Awake (){
		if (instance) {
			DestroyImmediate (gameObject);
		}else{
			DontDestroyOnLoad (gameObject);
			instance = this;
		}
	}
	void Start () {
		DontDestroyOnLoad (gameObject);
	}

	void Update () {

	}

	void OnDestroy() {
		if (instance == this) {
			instance = null;
		}
	}
	public void pauseMusic()
	{
		gameObject.GetComponent<AudioSource> ().enabled = false;
	}

	public void resumeMusic()
	{
		gameObject.GetComponent<AudioSource> ().enabled = true;

	}
	public void changeMusic( )
	{
		GetComponent<AudioSource> ().Stop();
		// Wraps around: with three songs, index 2 goes back to 0.
		if (currentSong < songs.Length - 1) {
			currentSong++;
		} else {
			currentSong = 0;
		}
		GetComponent<AudioSource> ().clip = songs [currentSong];
		GetComponent<AudioSource> ().Play ();
	}

}
