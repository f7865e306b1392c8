/*
 * Each job of shared/jobs.md, through the start's scenes and the typed commands a player would
 * give, then the rules that the jobs rest on. The engine's state is shared, so nothing runs in
 * parallel.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Drives the game through typed command lines sent to Commands and then checks the text lines the
/// host writes out. xUnit builds a new instance for every test, so every test gets its own empty
/// log.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Every check searches this list by substring, so a pattern such as "Play smallBTNS" matches
	/// any line that contains it.
	/// </summary>
	readonly List<string> log = new List<string> ();

	public GameTests () {
		// This runs before every test and points the host's output at this instance's fresh list,
		// so lines from an earlier test never land here.
		Host.Output = log.Add;
	}

	/// <summary>
	/// Menu is the default scene, and Demo is the only other one used. The 0.1 second wait lets the
	/// scene run its first frames before the test's own commands.
	/// </summary>
	void Start (string scene = "Menu") {
		Commands.Start (scene);
		Play ("wait 0.1");
	}

	/// <summary>
	/// Lines run one after another in the order given. A test's timing comes from adding up its
	/// wait lines. For example, pressing PLAy_BTN and then waiting 0.9 and 0.2 crosses the MainGame
	/// load at some point between those two waits.
	/// </summary>
	void Play (params string[] lines) {
		foreach (string line in lines)
			Commands.Run (line);
	}

	/// <summary>From the menu into the game, the patient picked and set up; the log starts afresh.</summary>
	void Pick (int patient) {
		Start ();
		// The 2.2 second wait outlasts the 1.1 seconds the game scene needs to load. The 2.4
		// second wait after the pick outlasts the 2.2 to 2.4 seconds that the mouth needs to be
		// set up, as the woman test shows.
		Play ("press MenuManager PLAy_BTN", "wait 2.2", "press MainGAMEManager Selction_panel_BTN " + patient, "wait 2.4");
		// Clearing the log here means later checks see only what happens after the pick, never the
		// menu or the setup.
		log.Clear ();
	}

	/// <summary>
	/// Saw is true when at least one line contains the text. Count counts matching lines, so text
	/// that appears twice in one line counts only once.
	/// </summary>
	bool Saw (string text) { return log.Any (l => l.Contains (text)); }

	int Count (string text) { return log.Count (l => l.Contains (text)); }

	/// <summary>
	/// The object is looked up again on each call, so after a scene reload this returns whatever
	/// object currently has the name MusicManager.
	/// </summary>
	static AudioSource Music () { return GameObject.Find ("MusicManager").GetComponent<AudioSource> (); }

	[Fact]
	public void MenuStartsTheStripAndRepeatsTheTitleVoice () {
		Start ();
		// Across the 7.1 seconds since the start, the title voice must have played exactly twice.
		Play ("wait 7");
		Assert.True (Saw ("BTNs: Animation Play ArrowInAnimation"));
		Assert.Equal (2, Count ("AudioSource Play crazy_kids_dentist"));
		Assert.True (Music ().isPlaying);
	}

	[Fact]
	public void MenuArrowTogglesTheStrip () {
		Start ();
		// The first press plays the strip's in animation. Together with the one played at start,
		// that makes a count of 2. The second press plays the out animation. Each press also plays
		// one click sound.
		Play ("press MenuManager ArrowIN", "press MenuManager ArrowIN");
		Assert.True (Saw ("Animation Play ArrowoutAnimation"));
		Assert.Equal (2, Count ("BTNs: Animation Play ArrowInAnimation"));
		Assert.Equal (2, Count ("Play smallBTNS"));
	}

	[Fact]
	public void PlayFadesIntoTheGameAndTheFaderGoes () {
		Start ();
		Play ("press MenuManager PLAy_BTN", "wait 0.9");
		// At 0.9 seconds after the press the music is already lowered, but the scene has not
		// loaded yet. It loads by 1.1 seconds, and the Fader object is gone 1.1 seconds after
		// that.
		Assert.Equal (0.3f, Music ().volume);
		Assert.True (Saw ("Play buttonplay"));
		Assert.False (Saw ("scene MainGame loaded"));
		Play ("wait 0.2");
		Assert.True (Saw ("scene MainGame loaded"));
		Assert.NotNull (GameObject.Find ("Fader"));
		Play ("wait 1.1");
		Assert.Null (GameObject.Find ("Fader"));
	}

	[Fact]
	public void MenuLinksOpenTheirPages () {
		Start ();
		Play ("press MenuManager More", "press MenuManager Rate", "press MenuManager PP");
		Assert.True (Saw ("OpenURL https://example.com/more-apps"));
		Assert.True (Saw ("OpenURL https://example.com/rate"));
		Assert.True (Saw ("OpenURL https://example.com/privacy"));
		// Each of the three link presses plays one click sound.
		Assert.Equal (3, Count ("Play smallBTNS"));
	}

	[Fact]
	public void EscapeOnTheMenuShowsAnAdAndTheQuitPopup () {
		Start ();
		Play ("key Escape");
		Assert.True (Saw ("Play smallBTNS"));
		Assert.True (Saw ("interstitial shown"));
		Assert.True (Saw ("QuitPopup: SetActive true"));
		Play ("press PopupCanvas ApplicationQuitNo");
		Assert.True (Saw ("QuitPopup: SetActive false"));
		Play ("key Escape", "press PopupCanvas ApplicationQuitYes");
		// The second Escape shows a second ad, and pressing Yes sets Host.Quit.
		Assert.Equal (2, Count ("interstitial shown"));
		Assert.True (Host.Quit);
	}

	[Fact]
	public void DemoStartButtonFadesIntoItsScene () {
		Start ("Demo");
		// This clicks at point 10,10 in the Demo scene. About 2.1 seconds later the Menu scene is
		// loaded.
		Play ("click 10 10", "wait 2.1");
		Assert.True (Saw ("scene Menu loaded"));
	}

	[Fact]
	public void GameAsksForAPatientAndBlinks () {
		Start ();
		Play ("press MenuManager PLAy_BTN", "wait 4");
		Assert.True (Saw ("Play chosse_your_patient"));
		// Each entry keeps only the text from "/EyeClose" onward. Entries are then compared in
		// pairs. Every even entry, with "true" swapped for "false", must equal the entry after it,
		// so every time an eye closes it must reopen before the next change. At least 4 entries
		// means at least two blinks within 4 seconds.
		List<string> eyes = log.Where (l => l.Contains ("/EyeClose")).Select (l => l.Substring (l.IndexOf ("/EyeClose"))).ToList ();
		Assert.True (eyes.Count >= 4);
		for (int i = 0; i + 1 < eyes.Count; i += 2)
			Assert.Equal (eyes [i].Replace ("true", "false"), eyes [i + 1]);
	}

	[Fact]
	public void PickingTheWomanSetsUpHerMouthAfterThePickAnimation () {
		Start ();
		Play ("press MenuManager PLAy_BTN", "wait 2.2", "press MainGAMEManager Selction_panel_BTN 3", "wait 2.2");
		Assert.True (Saw ("Animation Play WOMANmainAnimation"));
		Assert.True (Saw ("Play CHAR_NAME[3]"));
		// At 2.2 seconds after the pick the mouth is still hidden. It appears only after 0.2
		// seconds more.
		Assert.False (Saw ("Mouth_Open: SetActive true"));
		Play ("wait 0.2");
		foreach (string shown in new[] { "Woman", "Lips", "Tray", "BTNs", "Mouth_Open" })
			Assert.True (Saw (shown + ": SetActive true"), shown);
		// For patient 3 the open mouth is moved to the position of MouthPos3, and the choice 3 is
		// saved under PlayerChoice.
		Assert.Equal (GameObject.Find ("MouthPos3").transform.position, GameObject.Find ("Mouth_Open").transform.position);
		Assert.Equal (3, PlayerPrefs.GetInt ("PlayerChoice"));
		Assert.True (Saw ("interstitial shown"));
	}

	[Fact]
	public void EscapeGoesHomeOnlyBeforeAPick () {
		Pick (0);
		Play ("key Escape", "wait 0.1");
		// Once a patient is picked, Escape writes no lines at all. The second half starts again to
		// show that Escape before a pick plays the click, shows an ad and loads the Menu.
		Assert.Empty (log);
		Start ();
		Play ("press MenuManager PLAy_BTN", "wait 2.2", "key Escape");
		Assert.True (Saw ("Play smallBTNS") && Saw ("interstitial shown") && Saw ("scene Menu loaded"));
	}

	[Fact]
	public void GameButtons () {
		Pick (0);
		Play ("press MainGAMEManager ArrowIN", "press MainGAMEManager ArrowIN");
		Assert.True (Saw ("BTNs: Animation Play BTNSOUTAnimation") && Saw ("BTNs: Animation Play BTNSINAnimation") && Saw ("BTNs/0: Animation Stop"));
		Play ("press MainGAMEManager fORWD_BTN_tray", "press MainGAMEManager REVERS_BTN_tray");
		Assert.True (Saw ("Play hOLDER1Animation") && Saw ("Play hOLDER2Animation") && Saw ("TrayBack: SetActive false"));
		Play ("press MainGAMEManager pauseBTN", "press MainGAMEManager ResumeBTN");
		Assert.True (Saw ("PausePanel: SetActive true") && Saw ("PausePanel: SetActive false"));
		Play ("press MainGAMEManager Music_OffBTN");
		// The first Music_OffBTN press disables the music source. The second press makes it play
		// again. After Home_BTN, the music is enabled, playing and back at full volume.
		Assert.False (Music ().enabled);
		Assert.True (Saw ("Music_Off/0: Image enabled True"));
		Play ("press MainGAMEManager Music_OffBTN");
		Assert.True (Music ().isPlaying);
		Play ("press MainGAMEManager ReplayBTN", "wait 0.1");
		Assert.True (Saw ("scene MainGame loaded"));
		Play ("press MainGAMEManager Music_OffBTN", "press MainGAMEManager Home_BTN", "wait 0.1");
		Assert.True (Saw ("scene Menu loaded"));
		Assert.True (Music ().enabled && Music ().isPlaying);
		Assert.Equal (1f, Music ().volume);
	}

	[Fact]
	public void PickedGirlGetsFemaleVoicesAndHerAnimations () {
		Pick (1);
		Vector3 home = GameObject.Find ("drill").transform.position;
		// The drill is dropped on Spot and then must be back where it was before the drag.
		Play ("drag drill Spot");
		Assert.True (Saw ("EXAMBOARD: SetActive true") && Saw ("Play Female_sound") && !Saw ("MAN_sound"));
		Assert.True (Saw ("Spot: Animation Play DrillHole2Animation"));
		Assert.Equal (home, GameObject.Find ("drill").transform.position);
		Play ("wait 1", "drag toolDrill GermP", "wait 7", "drag pimpleTool Pimple");
		// For patient 1 the pimple tool plays awwh[1]. For patient 0 the full run sees awwh[0].
		Assert.True (Saw ("Play awwh[1]"));
	}

	[Fact]
	public void TheTwelveStepsBringTheShineAndTheStrip () {
		Pick (0);
		Play ("drag drill Spot", "wait 1", "drag toolDrill GermP", "wait 7");
		Assert.True (Saw ("Spot: Animation Play") && Saw ("toothFillUP: SetActive false"));
		Play ("drag spray Smell", "drag tweezer food", "wait 2");
		Assert.True (Saw ("spray/0: ParticleSystem Play") && Saw ("food: destroyed"));
		Play ("drag circle xrayPoint");
		// Each piece goes into the slot with the same number, from Piece1 into Slot1 through
		// Piece8 into Slot8.
		for (int n = 1; n <= 8; n++)
			Play ("drag Piece" + n + " Slot" + n);
		Play ("wait 2", "drag germKiller germ", "press MainGAMEManager germesKiller 0", "press MainGAMEManager germesKiller 1",
			"press MainGAMEManager germesKiller 2", "press MainGAMEManager germesKiller 3", "wait 1.1");
		Assert.True (Saw ("XRayPanel: SetActive false") && Saw ("germsPanel: SetActive false"));
		Play ("drag toothBrush Yellowish 1.5", "drag pimpleTool Pimple 2.5", "drag scraper dirt", "wait 2");
		Assert.True (Saw ("Yellowish: destroyed") && Saw ("Pimple: destroyed") && Saw ("Play awwh[0]") && Saw ("dirt: destroyed"));
		Play ("drag braces teeth", "drag oxygen mouthOxygen", "wait 3");
		Assert.True (Saw ("teeth: Animation Play") && Saw ("braces: Animation Play") && Saw ("Play Giggles[0]") && Saw ("Play OxygenBackAnimation"));
		Play ("drag plaier Black Teeth", "wait 4");
		Assert.True (Saw ("Black Teeth: Animation Play") && Saw ("Vibrate") && Saw ("Black Teeth: destroyed"));
		// After eleven steps there is still no shine. The water step, the last one, brings both
		// the shine and the strip.
		Assert.False (Saw ("Particle Systemshine: SetActive true"));
		Play ("drag water mouthWater");
		Assert.True (Saw ("water: Animation Stop") && Saw ("Canvas: Animation Play MouthCleaningAnimation"));
		Assert.True (Saw ("Particle Systemshine: SetActive true") && Saw ("BTNs: Animation Play BTNSOUTAnimation"));
	}

	[Fact]
	public void XRayPanelClosesTwoSecondsAfterTheEighthPiece () {
		Pick (0);
		Play ("drag circle xrayPoint");
		Assert.True (Saw ("XRayPanel: SetActive true"));
		for (int n = 1; n <= 7; n++)
			Play ("drag Piece" + n + " Slot" + n);
		Play ("wait 2.5");
		// Each of the seven placed pieces plays PEN once, and the panel stays open while a piece
		// is still missing.
		Assert.Equal (7, Count ("Play PEN"));
		Assert.False (Saw ("XRayPanel: SetActive false"));
		Play ("drag Piece8 Slot8", "wait 1.4");
		Assert.True (Saw ("Slot8: Image enabled True"));
		// The panel closes between 1.4 and 1.6 seconds of waiting after the eighth piece.
		Assert.False (Saw ("XRayPanel: SetActive false"));
		Play ("wait 0.2");
		Assert.True (Saw ("XRayPanel: SetActive false"));
	}

	[Fact]
	public void GermsPanelClosesAfterTheFourthGerm () {
		Pick (0);
		// The germs are tapped out of order, as 1, 0, 2. Germ2 is hidden within 1.1 seconds, but
		// the panel waits for germ 3.
		Play ("drag germKiller germ", "wait 1", "press MainGAMEManager germesKiller 1", "press MainGAMEManager germesKiller 0",
			"press MainGAMEManager germesKiller 2", "wait 1.1");
		Assert.True (Saw ("Germ1/0: Image enabled True") && Saw ("Germ0/1: Image enabled True") && Saw ("Germ2: SetActive false"));
		Assert.False (Saw ("germsPanel: SetActive false"));
		Play ("press MainGAMEManager germesKiller 3", "wait 1.1");
		Assert.True (Saw ("germsPanel: SetActive false"));
	}

	[Fact]
	public void FillingPanelHurtsOnTheToothAndFillsTheGerm () {
		Pick (2);
		// Using the tool on toothFillUP(1) instead of the germ sends the tool back, plays a pained
		// sound and vibrates.
		Play ("drag drill Spot", "wait 0.8", "drag toolDrill toothFillUP(1)");
		Assert.True (Saw ("Play FillUPpanelToolBackAnimation") && Saw ("Play awwh[0]") && Saw ("Vibrate"));
		Play ("drag toolDrill GermP", "wait 1.2");
		Assert.True (Saw ("Play FillUPpanelFULLAnimation") && Saw ("Play Water_Filling"));
		Play ("wait 4.5");
		// toothFillUP is hidden between 5.7 and 6.2 seconds after the drag onto GermP.
		Assert.False (Saw ("toothFillUP: SetActive false"));
		Play ("wait 0.5");
		Assert.True (Saw ("toothFillUP: SetActive false"));
	}

	[Fact]
	public void PlierOnTheBackTeethBringsTheToothAnimations () {
		Pick (0);
		Play ("drag plaier Teeth07", "drag plaier Teeth08", "wait 3");
		// After 3 seconds only toothcame2Animation has played. toothcame1Animation follows by 4.6
		// seconds.
		Assert.True (Saw ("Canvas: Animation Play toothcame2Animation"));
		Assert.False (Saw ("toothcame1Animation"));
		Play ("wait 1.6");
		Assert.True (Saw ("Canvas: Animation Play toothcame1Animation"));
	}

	[Fact]
	public void ShineNeedsEveryStepButTheSecondAndTheStripAllTwelve () {
		Pick (0);
		// Step 2 is left out and step 12 is given twice. The shine comes without step 2, but the
		// strip does not, so the repeated 12 does not stand in for the missing step.
		foreach (int step in new[] { 1, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 12 })
			Play ("press MainGAMEManager REPLAYGAMEfun " + step);
		Assert.True (Saw ("Particle Systemshine: SetActive true"));
		Assert.False (Saw ("BTNSOUTAnimation"));
		Play ("press MainGAMEManager REPLAYGAMEfun 2");
		Assert.True (Saw ("BTNs: Animation Play BTNSOUTAnimation") && Saw ("BTNs/0: Animation Play"));
	}

	[Fact]
	public void WaterCycleRunsAfterTwentyFourIdleSeconds () {
		Pick (0);
		// Nothing runs at 23.8 idle seconds. The mouth cleaner starts by 24 seconds, and the water
		// follows 1 second later.
		Play ("wait 23.8");
		Assert.False (Saw ("MouthCleaner: Animation Play"));
		Play ("wait 0.2");
		Assert.True (Saw ("MouthCleaner: Animation Play"));
		Play ("wait 1");
		Assert.True (Saw ("water: Animation Play"));
	}

	[Fact]
	public void ReloadedMenuKeepsOneMusicAndOneSoundPlayer () {
		Start ();
		GameObject music = GameObject.Find ("MusicManager"), sound = GameObject.Find ("SoundManager");
		Play ("press MenuManager PLAy_BTN", "wait 2.2", "press MainGAMEManager Home_BTN", "wait 0.1");
		Assert.True (Saw ("MusicManager: destroyed") && Saw ("SoundManager: destroyed"));
		// The references held from before the reload must still be found. The managers that came
		// with the reloaded menu are the ones destroyed, and the song has still played only once.
		Assert.Same (music, GameObject.Find ("MusicManager"));
		Assert.Same (sound, GameObject.Find ("SoundManager"));
		Assert.Equal (1, Count ("AudioSource Play song"));
	}

	[Fact]
	public void MusicPausesResumesAndWrapsAround () {
		Start ();
		Play ("press MusicManager pauseMusic");
		Assert.False (Music ().isPlaying);
		Play ("press MusicManager resumeMusic");
		Assert.True (Music ().isPlaying);
		Play ("press MusicManager changeMusic", "press MusicManager changeMusic", "press MusicManager changeMusic");
		// Taking the last 7 characters leaves labels such as "song[0]". The start and the resume
		// each play song[0]. The three changes then step to 1, then 2, then wrap back to 0.
		Assert.Equal (new[] { "song[0]", "song[0]", "song[1]", "song[2]", "song[0]" },
			log.Where (l => l.Contains ("Play song")).Select (l => l.Substring (l.Length - 7)));
	}

	[Fact]
	public void AwwhAndSplashWaitForTheSoundPlaying () {
		Start ();
		Play ("press MenuManager ArrowIN", "press SoundManager awwh_fun 1", "press SoundManager Water_Splash_fun");
		// Right after the click sound from ArrowIN, the awwh and splash requests play nothing.
		// After 2 seconds an awwh request plays.
		Assert.False (Saw ("Play awwh") || Saw ("Play Water_Splash"));
		Play ("wait 2", "press SoundManager awwh_fun 1");
		Assert.True (Saw ("Play awwh[1]"));
	}
}
