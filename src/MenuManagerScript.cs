/*
 * Drives the start menu: it shows the button strip, replays a title voice every six seconds, and
 * handles Escape, play, more apps, rating and privacy buttons. Menu music is reset to full volume
 * on entry, then lowered to 0.3 when the menu fades into the "MainGame" scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuManagerScript : MonoBehaviour {

	public GameObject BTNs;
	bool BTNSCHK = false;

	void Update () {

		// Escape plays a click, shows an interstitial ad and opens the quit popup, all on each
		// press.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			GameObject.Find("SoundManager").GetComponent<SoundManager>().smallBTNS_fun();
			GameObject.Find ("AdsInappManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().displayApplicationQuitPopup ();
		}

	}

	public void ArrowIN(){
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().smallBTNS_fun ();
		if (!BTNSCHK) {
			BTNSCHK = true;
			BTNs.GetComponent<Animation> ().Play ("ArrowoutAnimation");
		} else {
			BTNSCHK = false;
			BTNs.GetComponent<Animation> ().Play ("ArrowInAnimation");
		}
	}

	void Start(){
		// Restores the volume lowered by PLAy_BTN and the music turned off by the game's toggle.
		GameObject.Find ("MusicManager").GetComponent<AudioSource> ().volume = 1f;
		GameObject.Find ("MusicManager").GetComponent<AudioSource> ().enabled =true;
		StartCoroutine (titleVoiceLoop());
		BTNs.GetComponent<Animation> ().Play ("ArrowInAnimation");
	}
	/// <summary>
	/// Waits 1 s, plays the title voice, waits 5 s, and starts itself again, so the voice repeats
	/// every 6 s.
	/// </summary>
	IEnumerator titleVoiceLoop(){
		yield return new WaitForSeconds (1);
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().crazy_kids_dentist_fun ();
		yield return new WaitForSeconds (5);
		StartCoroutine (titleVoiceLoop());
	}

	public void PLAy_BTN(){
		GameObject.Find ("MusicManager").GetComponent<AudioSource> ().volume = 0.3f;
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().buttonplay_fun ();
		// The fade lasts 1 with a black color.
		Initiate.Fade ("MainGame", Color.black, 1f);
	}

	public void More(){
		GameObject.Find ("AdsInappManager").GetComponent<AdsInappManager> ().showMoreApps ();
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().smallBTNS_fun ();
	}
	public void Rate(){
		GameObject.Find ("AdsInappManager").GetComponent<AdsInappManager> ().showRateUs ();
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().smallBTNS_fun ();
	}
	public void PP(){
		GameObject.Find ("AdsInappManager").GetComponent<AdsInappManager> ().ShowPrivacyPolicy ();
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().smallBTNS_fun ();
	}
}
