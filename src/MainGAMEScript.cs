/*
 * Runs one patient visit in the main game scene: the player picks one of four patients, and after
 * the pick animation that patient, the tray and the mouth view appear. Germ, X-ray and filling
 * panels then open from the tray. Each panel closes itself through a timed coroutine that clears
 * onPROCESS and shows Smell again. A 24-second water cycle keeps restarting in the background
 * until ColliderScript's WaterCHK is already set. Sounds, music and ads go through the
 * SoundManager, MusicManager and AdsInappManager objects, which are found by name on every call.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainGAMEScript : MonoBehaviour {

	public GameObject Music_Off;

	public GameObject PausePanel;
	public GameObject toothFillUP;

	public GameObject germsPanel;
	public GameObject XRayPanel;

	public GameObject Tray;
	public GameObject Selction_panel;

	public GameObject Mouth_Open;
	public GameObject Lips;

	public GameObject Water;
	public GameObject MouthCleaner;

	public GameObject Smell;
	public GameObject Water_Splash;

	public GameObject BTNs;

	public GameObject EXAMBOARD;
	public GameObject Particle_Systemshine;

	/// <summary>
	/// Set by germesKiller, one per germ index 0 to 3. Nothing here clears them, so a germ panel
	/// closes only once per scene load.
	/// </summary>
	bool germs1 = false;
	bool germs2 = false;
	bool germs3 = false;
	bool germs4 = false;

	/// <summary>
	/// True while the button strip is out; REPLAYGAMEfun sets it too, so the next ArrowIN call
	/// hides the strip.
	/// </summary>
	bool BTNSCHK = false;
	bool checkBack = false;
	
	/// <summary>
	/// Characters and MouthOpenCHAR are indexed by the patient number 0 to 3, which also indexes
	/// the SoundManager's CHAR_NAME clips, so all three must line up.
	/// </summary>
	public GameObject[] Characters;
	public GameObject[] MouthOpenCHAR;

	public GameObject[] PANELGerms;
	public GameObject[] tRAYbtn;

	public GameObject[] selectEYEclose;

	public bool onPROCESS;


	bool Musicchk =true;

	/// <summary>
	/// Counts colseXRayPanel calls from 1; the panel closes once the count reaches 9.
	/// </summary>
	int xRayPieceCount =1;

	// The latest blink loop and water cycle, as StopCoroutine needs the running one.
	Coroutine blinkCO;
	Coroutine pipeCO;

	void Start(){
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().chosse_your_patien_fun ();
		blinkCO = StartCoroutine (blink());
	}

	/// <summary>
	/// Blinks one random eye-closed image for 0.4 s, waits 1 s, then starts itself again, so a
	/// blink comes about every 1.4 s. selectEYEclose must not be empty, because index 0 would then
	/// be out of range.
	/// </summary>
	IEnumerator blink(){
		int a = Random.Range (0, selectEYEclose.Length);
		selectEYEclose [a].SetActive (true);
		yield return new WaitForSeconds (0.4f);
		selectEYEclose [a].SetActive (false);
		yield return new WaitForSeconds (1f);
		blinkCO = StartCoroutine (blink());
	}
	void Update () {

		// Escape goes home only until a patient is picked, because Selction_panel_BTN sets
		// checkBack.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if(!checkBack){
				GameObject.Find("SoundManager").GetComponent<SoundManager>().smallBTNS_fun();
				Home_BTN();
			}

		}

	}

	public void ArrowIN(){
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().smallBTNS_fun ();
		if (!BTNSCHK) {
			BTNSCHK = true;
			BTNs.GetComponent<Animation> ().Play ("BTNSOUTAnimation");
		} else {
			BTNSCHK = false;
			BTNs.GetComponent<Animation> ().Play ("BTNSINAnimation");
			// Also stops the child animation that REPLAYGAMEfun starts when it pushes the strip
			// out.
			BTNs.transform.GetChild (0).GetComponent<Animation> ().Stop ();
		}
	}

	public void pipeFUN(){
		pipeCO = StartCoroutine (pipe());
	}

	public void Selction_panel_BTN(int a){
		switch (a) {
		case 0:
			Selction_panel.GetComponent<Animation> ().Play ("CHEFmainAnimation");
			break;
		case 1:
			Selction_panel.GetComponent<Animation> ().Play ("GIRLmainAnimation");
			break;
		case 2:
			Selction_panel.GetComponent<Animation> ().Play ("BOYmainAnimation");
			break;
		case 3:
			Selction_panel.GetComponent<Animation> ().Play ("WOMANmainAnimation");
			break;
		}
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().CHAR_NAME_fun (a);
		// The patient is set up after a delay so that the pick animation can finish first.
		StartCoroutine (GAMEPLAy (a));
		checkBack = true;
	}
	IEnumerator GAMEPLAy(int a){
		// 2.3 s matches the pick animation started just before this call.
		yield return new WaitForSeconds (2.3f);
		BTNs.SetActive (true);
		Characters [a].SetActive (true);
		Tray.SetActive (true);
		Selction_panel.SetActive (false);
		Mouth_Open.transform.position = MouthOpenCHAR [a].transform.position;
		Mouth_Open.SetActive (true);
		// Only patient 3 gets the Lips overlay.
		if (a == 3)
			Lips.SetActive (true);
		// Saves the picked patient number under the "PlayerChoice" key that the tools read.
		PlayerPrefs.SetInt ("PlayerChoice", a);
		PlayerPrefs.Save ();
		pipeFUN ();
		StopCoroutine (blinkCO);
		GameObject.Find ("AdsInappManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
		onPROCESS =false;
	}

	public void OpenGermsPanel(){
		germsPanel.SetActive (true);
		Smell.SetActive (false);
	}

	public void OpenXRayPanel(){
		XRayPanel.SetActive (true);
		Smell.SetActive (false);
	}

	public void colseXRayPanel(){
		xRayPieceCount++;
		// Example: xRayPieceCount goes 2, 3 and so on; the eighth call makes it 9 and starts the
		// close. Every later call also starts a close, because xRayPieceCount keeps growing.
		if (xRayPieceCount >= 9) {
			StartCoroutine (panelStep (3));
		}
	}

	public void colsetoothFillUP(){
		StartCoroutine (panelStep (4));
	}

	public void fORWD_BTN_tray(){
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().smallBTNS_fun ();
		Tray.GetComponent<Animation> ().Play ("hOLDER1Animation");
		tRAYbtn [0].SetActive (false);
		tRAYbtn [1].SetActive (true);
	}

	public void REVERS_BTN_tray(){
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().smallBTNS_fun ();
		Tray.GetComponent<Animation> ().Play ("hOLDER2Animation");
		tRAYbtn [1].SetActive (false);
		tRAYbtn [0].SetActive (true);
	}

	IEnumerator pipe(){
		// After 24 s, if WaterCHK is clear, it is set, the cleaner plays, and after 1 s the water
		// plays and a new cycle starts. If WaterCHK is already set, the chain ends until pipeENDCO
		// starts a new one.
		yield return new WaitForSeconds (24);
		if (!Water.GetComponent<ColliderScript> ().WaterCHK) {
			Water.GetComponent<ColliderScript> ().WaterCHK = true;
			MouthCleaner.GetComponent<Animation> ().Play ();
			yield return new WaitForSeconds (1);
			Water.GetComponent<Animation> ().Play ();
			pipeFUN ();
		}
	}

	public void pipeENDCO(){
		StopCoroutine (pipeCO);
		pipeCO = StartCoroutine (pipe());
	}

	 /// <summary>
	 /// Timed panel steps: 1 opens the filling panel and hides the object named "Spot"; 2 does
	 /// nothing; 3 and 4 close the X-ray or filling panel, clear onPROCESS and show Smell again.
	 /// </summary>
	 IEnumerator panelStep(int a){
		switch (a) {
		case 1:
			yield return new WaitForSeconds (0.8f);
			toothFillUP.SetActive (true);
			Smell.SetActive (false);
			// GameObject.Find returns null if no active object is named "Spot", and this line then
			// throws.
			GameObject.Find ("Spot").GetComponent<Image> ().enabled = false;
			break;
		case 2:
			break;
		case 3:
			yield return new WaitForSeconds (2f);
			XRayPanel.SetActive (false);
			onPROCESS =false;
			Smell.SetActive (true);
			break;
		case 4:
			yield return new WaitForSeconds (6.3f);
			toothFillUP.SetActive (false);
			onPROCESS =false;
			Smell.SetActive (true);
			break;
		}
	}

	public void germesKiller(int a){
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().Water_Splash_fun ();
		PANELGerms [a].GetComponent<Animation> ().Stop ();
		// Germs 0, 2 and 3 swap to child 1's image, while germ 1 uses child 0's image, so their
		// prefabs differ.
		if (a==0 || a==2 || a==3) {
			PANELGerms [a].GetComponent<Image> ().enabled = false;
			PANELGerms [a].transform.GetChild (0).GetComponent<Image> ().enabled = false;
			PANELGerms [a].transform.GetChild (1).GetComponent<Image> ().enabled = true;
		}
		if (a==1) {
			PANELGerms [a].GetComponent<Image> ().enabled = false;
			PANELGerms [a].transform.GetChild (0).GetComponent<Image> ().enabled = true;
		}
		// The germ is hidden one second later in hideGerm, so the swapped image shows first.
		StartCoroutine (hideGerm (a));
		switch (a) {
		case 0:
			germs1 = true;
			break;
		case 1:
			germs2 = true;
			break;
		case 2:
			germs3 = true;
			break;
		case 3:
			germs4 = true;
			break;
		}
	}

	IEnumerator hideGerm(int a){
		yield return new WaitForSeconds (1);
		PANELGerms [a].SetActive (false);
		// Only the coroutine for the last of the four germs finds every flag set and closes the
		// panel.
		if (germs1 && germs2 && germs3 && germs4) { 
			germsPanel.SetActive (false);
			Smell.SetActive (true);
			onPROCESS =false;
		}
	}

	public void OpentoothFillUPPanel(){
		StartCoroutine (panelStep(1));
	}

	public void Home_BTN(){
		// LoadScene takes effect at the end of the frame, so the calls after it still run in this
		// scene.
		SceneManager.LoadScene (0);
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().smallBTNS_fun ();
		GameObject.Find ("AdsInappManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
	}

	public void Music_OffBTN(){
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().smallBTNS_fun (); 
		if (Musicchk) {
			Musicchk = false;
			Music_Off.GetComponent<Image> ().enabled = Musicchk;
			Music_Off.transform.GetChild (0).GetComponent<Image> ().enabled = true;
			GameObject.Find ("MusicManager").GetComponent<AudioSource> ().enabled = Musicchk;
		} else {
			Musicchk = true;
			Music_Off.GetComponent<Image> ().enabled = Musicchk;
			Music_Off.transform.GetChild (0).GetComponent<Image> ().enabled = false;
			GameObject.Find ("MusicManager").GetComponent<AudioSource> ().enabled = Musicchk;
		}
	}

	public void ResumeBTN(){
		PausePanel.SetActive (false);
		Smell.SetActive (true);
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().smallBTNS_fun ();

	}

	public void ReplayBTN(){
		// Reloads build index 1, which resets every flag and counter in this script.
		SceneManager.LoadScene (1);
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().smallBTNS_fun ();
		GameObject.Find ("AdsInappManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
	}

	public void pauseBTN(){
		GameObject.Find ("AdsInappManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
		PausePanel.SetActive (true);
		Smell.SetActive (false);
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().smallBTNS_fun ();

	}

	/// <summary>
	/// Shows child a's image for 2 s. A second call within 2 s is cut short, because the first
	/// coroutine turns the whole board off.
	/// </summary>
	public void examboard(int a){
		EXAMBOARD.SetActive (true);
		EXAMBOARD.transform.GetChild (a).GetComponent<Image> ().enabled = true;
		StartCoroutine (hideExamBoard (a));
	}
	IEnumerator hideExamBoard(int a){
		yield return new WaitForSeconds (2);
		EXAMBOARD.SetActive (false);
		EXAMBOARD.transform.GetChild (a).GetComponent<Image> ().enabled = false;
	}

	/// <summary>
	/// Set by REPLAYGAMEfun for step numbers 1 to 12; any other number is ignored, and repeated
	/// numbers change nothing.
	/// </summary>
	bool step1,step2,step3,step4,step5,step6,step7,step8,step9,step10,step11,step12;
	public void REPLAYGAMEfun(int A){
		switch (A) {
		case 1:
			step1 = true;
			break;
		case 2:
			step2 = true;
			break;
		case 3:
			step3 = true;
			break;
		case 4:
			step4 = true;
			break;
		case 5:
			step5 = true;
			break;
		case 6:
			step6 = true;
			break;
		case 7:
			step7 = true;
			break;
		case 8:
			step8 = true;
			break;
		case 9:
			step9 = true;
			break;
		case 10:
			step10 = true;
			break;
		case 11:
			step11 = true;
			break;
		case 12:
			step12 = true;
			break;
		}
		// The shine appears once every flag except step2 is set.
		if(step1 && step3 && step4 && step5 && step6 && step7 && step8 && step9 && step10 && step11 && step12)
		{ Particle_Systemshine.SetActive (true);
		// Only when all twelve are set are the flags cleared and the button strip pushed out. The
		// shine stays on, because nothing here turns it off.
		if (step1&& step2 && step3 && step4 && step5 && step6 && step7 && step8 && step9 && step10 && step11 && step12) {
			step1 = step2 = step3 = step4 = step5 = step6 = step7 = step8 = step9 = step10 = step11 = step12 = false;
			BTNSCHK = true;
			BTNs.GetComponent<Animation> ().Play ("BTNSOUTAnimation");
			BTNs.transform.GetChild (0).GetComponent<Animation> ().Play ();
		}
		}
	}
}
