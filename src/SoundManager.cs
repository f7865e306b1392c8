/*
 * Plays every game sound through one AudioSource that lives across scenes, so each call cuts off
 * whatever clip was playing.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour {

	public AudioClip buttonplay;
	public AudioClip smallBTNS;
	public AudioClip[] Female_sound;
	public AudioClip[] MAN_sound;
	public AudioClip[] CHAR_NAME;
	public AudioClip chosse_your_patient;
	public AudioClip crazy_kids_dentist;
	public AudioClip PEN;
	public AudioClip[] Giggles;
	public AudioClip[] awwh;
	public AudioClip Water_Splash;
	public AudioClip Water_Filling;

	static SoundManager instance = null;

	/// <summary>
	/// A duplicate made by a scene reload is destroyed at once; the first instance stays.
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
	void OnDestroy() {
		if (instance == this) {
			instance = null;
		}
	}
	public void buttonplay_fun(){
		GetComponent<AudioSource>().clip=buttonplay;
		GetComponent<AudioSource>().Play ();
	}
	public void smallBTNS_fun(){
		GetComponent<AudioSource>().clip=smallBTNS;
		GetComponent<AudioSource>().Play ();
	}
	public void Female_sound_fun(){
		// Random.Range with integers excludes the upper bound, so any index of the array can be
		// picked.
		GetComponent<AudioSource>().clip=Female_sound[Random.Range(0,Female_sound.Length)];
		GetComponent<AudioSource>().Play ();
	}
	public void MAN_sound_FUN(){
		GetComponent<AudioSource>().clip=MAN_sound[Random.Range(0,MAN_sound.Length)];
		GetComponent<AudioSource>().Play ();
	}
	/// <summary>
	/// a is the patient number 0 to 3 from MainGAMEScript, so CHAR_NAME must hold a clip for each.
	/// </summary>
	public void CHAR_NAME_fun(int a){
		GetComponent<AudioSource>().clip=CHAR_NAME[a];
		GetComponent<AudioSource>().Play ();
	}
	public void chosse_your_patien_fun(){
		GetComponent<AudioSource>().clip=chosse_your_patient;
		GetComponent<AudioSource>().Play ();
	}
	public void crazy_kids_dentist_fun(){
		GetComponent<AudioSource>().clip=crazy_kids_dentist;
		GetComponent<AudioSource>().Play ();
	}
	public void PEN_fun(){
		GetComponent<AudioSource>().clip=PEN;
		GetComponent<AudioSource>().Play ();
	}
	public void Giggles_fun(int A){
		GetComponent<AudioSource>().clip=Giggles[A];
		GetComponent<AudioSource>().Play ();
	}
	public void awwh_fun(int a){
		// Unlike most calls here, this one skips its clip if any sound is playing, so an earlier
		// sound is never cut off.
		if(!GetComponent<AudioSource>().isPlaying){
		GetComponent<AudioSource>().clip=awwh[a];
		GetComponent<AudioSource>().Play ();
		}
	}
	public void Water_Splash_fun(){
		// Skips its clip while another sound plays, so a germ hit right after a button click stays
		// silent.
		if (!GetComponent<AudioSource> ().isPlaying) {
			GetComponent<AudioSource>().clip=Water_Splash;
			GetComponent<AudioSource>().Play ();
		}
	}
	public void Water_Filling_fun(){
		GetComponent<AudioSource>().clip=Water_Filling;
		GetComponent<AudioSource>().Play ();
	}
}
