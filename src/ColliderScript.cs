/*
 * Reacts to 2D trigger contacts between game objects, choosing a reaction by pairing this object's
 * tag with the other collider's tag. Most reactions talk to the MainGAMEScript on the object named
 * "MainGAMEManager": they set onPROCESS, open or close panels, and report a case number through
 * REPLAYGAMEfun, alongside animations, particles and sounds. Some contacts start a gradual effect
 * instead. A flag set on enter and cleared on exit lets Update shrink a Pimple or fade a Yellowish
 * image frame by frame. Coroutines time the follow-up steps. The stored "PlayerChoice" integer
 * picks between animation and voice variants.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ColliderScript : MonoBehaviour {

    /// <summary>
    /// Set by a Pimple contact and cleared when it ends; while true, Update shrinks this object
    /// every frame.
    /// </summary>
    bool PimpleCHK;
    /// <summary>
    /// Taken off x and y scale once per frame, so the speed depends on frame rate: from scale 1 it
    /// takes about 100 frames, roughly 1.7 seconds at 60 fps, for x to drop below zero.
    /// </summary>
    float shrinkStep = 0.01f;
    /// <summary>
    /// True while a toothBrush is touching this Yellowish object; Update lowers the Image alpha
    /// while it holds.
    /// </summary>
    bool YellowishChk;
    /// <summary>
    /// Last colour written by the fade; OnTriggerExit2D reads its alpha to decide whether the faded
    /// object is removed.
    /// </summary>
    Color fadedColor;
    /// <summary>
    /// True from a Water contact until RestartWater finishes 5.2 seconds later.
    /// </summary>
    public bool WaterCHK = false;

	// Update is called once per frame
	void Update () {
        if (PimpleCHK) {
            // Both x and y drop by the same step and z is forced to 0 each frame.
            transform.localScale = new Vector3(transform.localScale.x - shrinkStep, transform.localScale.y - shrinkStep, 0);
            // Only x is tested, so the object is destroyed on the first frame its x scale goes
            // negative.
            if (transform.localScale.x < 0) {
                Destroy(gameObject);
            }
        }
        if (YellowishChk) {
            // Reads the Image colour each frame and writes it back 0.02 less opaque, so an alpha
            // of 1 reaches 0 after 50 frames of contact; the copy kept in fadedColor is what the
            // exit check uses.
            fadedColor = GetComponent<Image>().color;
            fadedColor.a -= 0.02f;
            GetComponent<Image>().color = fadedColor;
        }
	}

    /// <summary>
    /// Each tag pair is tested in its own if, not else-if, so every branch whose tags match runs
    /// for the same contact.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        // Spot contact: locks dragging into the onPROCESS mode read by DragingScript, plays the
        // drill animation variant, and opens the tooth fill-up panel.
        if (col.tag == "Spot" && tag == "Spot") {
           GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().onPROCESS = true;
            if (PlayerPrefs.GetInt("PlayerChoice") == 0) {
                GetComponent<Animation>().Play();
            }
            else {
                GetComponent<Animation>().Play("DrillHole2Animation");
            }
            GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().OpentoothFillUPPanel();
            GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().REPLAYGAMEfun(1);
            // Removing the circle collider stops this Spot from triggering the sequence a second
            // time.
            Destroy(GetComponent<CircleCollider2D>());

        }

        // Smell contact: stops the other object's first-child particles and starts this object's
        // own, which OnTriggerExit2D stops again.
        if (tag == "Smell" && col.tag == "Smell")
        {
            col.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
            transform.GetChild(0).GetComponent<ParticleSystem>().Play();
            GetComponent<AudioSource>().Play();

            GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().REPLAYGAMEfun(2);
            // GameObject.Find returns null when no active object has that name; the resulting
            // exception is swallowed so the rest of the handler is unaffected.
            try {
                GameObject.Find("Particle Systemshine").GetComponent<Animation>().Play();
            }
            catch (System.Exception) { }

        }
        // Tweezer contact: hides this Image, shows its first two children and hides the tool's
        // Image; OnTriggerExit2D swaps them back and drops the tool.
        if (tag == "Tweezer" && col.tag == "Tweezer") {
            StartCoroutine(Laimface());
            GetComponent<Image>().enabled = false;
            transform.GetChild(0).GetComponent<Image>().enabled = true;
            transform.GetChild(1).GetComponent<Image>().enabled = true;
            col.GetComponent<Image>().enabled = false;
            GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().REPLAYGAMEfun(3);
            GetComponent<AudioSource>().Play();
        }

        // circle contact: sets onPROCESS, opens the X-ray panel, then destroys this object.
        if (tag == "circle" && col.tag == "circle") {
          GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().onPROCESS = true;
            GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().OpenXRayPanel();
            GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().REPLAYGAMEfun(4);

            Destroy(gameObject);
        }

        // germs contact: the other object is destroyed one second later while the germs panel
        // opens.
        if (col.tag == "germs" && tag == "germs") {
          GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().onPROCESS = true;
            Destroy(col.gameObject,1);
            GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().OpenGermsPanel();
            GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().REPLAYGAMEfun(5);

        }

        // A toothBrush on a Yellowish object starts the fade in Update and plays the brush's own
        // sound.
        if (col.tag == "toothBrush" && tag == "Yellowish") {
            transform.GetChild(0).GetComponent<ParticleSystem>().Play();
            YellowishChk = true;
            col.GetComponent<AudioSource>().Play();

            GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().REPLAYGAMEfun(6);

        }

        // Pimple contact: starts the shrink in Update; it only continues while contact lasts,
        // because OnTriggerExit2D clears PimpleCHK.
        if (col.tag == "Pimple" && tag == "Pimple") {
            StartCoroutine(Laimface());
            GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().REPLAYGAMEfun(7);
            PimpleCHK = true;
            // PlayerChoice 0 or 2 picks voice 0, any other value voice 1; the same split recurs
            // below.
            if (PlayerPrefs.GetInt("PlayerChoice") == 0 || PlayerPrefs.GetInt("PlayerChoice") == 2) {
                GameObject.Find("SoundManager").GetComponent<SoundManager>().awwh_fun(0);
            }
            else {
                GameObject.Find("SoundManager").GetComponent<SoundManager>().awwh_fun(1);

            }
        }

        // Dirt contact: gives the other object gravity so it falls, and destroys it two seconds
        // later.
        if (col.tag == "Dirt" && tag == "Dirt") {
            StartCoroutine(Laimface());
            col.GetComponent<Rigidbody2D>().gravityScale = 0.7f;
            Destroy(col.gameObject, 2f);
            GetComponent<AudioSource>().Play();
            GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().REPLAYGAMEfun(8);

        }

        // Puzzle piece contact only counts when both tags name the same piece; this object then
        // shows its Image and the other object is destroyed.
        if (tag == "Puzzle Piece1" || tag == "Puzzle Piece2" || tag == "Puzzle Piece3" || tag == "Puzzle Piece4" || tag == "Puzzle Piece5" ||
            tag == "Puzzle Piece6" || tag == "Puzzle Piece7" || tag == "Puzzle Piece8") {
            if (tag == col.tag) {
                GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().colseXRayPanel();
                GetComponent<Image>().enabled = true;
                Destroy(col.gameObject);
                GameObject.Find("SoundManager").GetComponent<SoundManager>().PEN_fun();

            }
        }

        // Reacts only to a TeethCurve1 collider, whichever curve tag this object has, and removes
        // its box collider so it fires once.
        if (tag == "TeethCurve1" || tag == "TeethCurve2") {
            if (col.tag == "TeethCurve1") {
                StartCoroutine(Laimface());
                GetComponent<Animation>().Play();
                col.GetComponent<Animation>().Play();
                Destroy(GetComponent<BoxCollider2D>());
                GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().REPLAYGAMEfun(9);

            }
        }

        // oxygen contact: plays the tool's animation variant; AfterTool case 1 plays it back and
        // clears onPROCESS three seconds later.
        if (tag == "oxygen" && col.tag == "oxygen") {
            GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().onPROCESS = true;
            if (PlayerPrefs.GetInt("PlayerChoice") == 0) {
                col.GetComponent<Animation>().Play("OxygenAnimation");
            }
            else {
                col.GetComponent<Animation>().Play("Oxygen2Animation");
            }
            StartCoroutine(AfterTool(col.gameObject,1));
            GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().REPLAYGAMEfun(10);
        }

        // plaier on Black Teeth: BAckToPos stops the tool from restoring its Image on release for
        // 3.5 seconds; AfterTool case 2 drops this tooth after 2.2 seconds.
        if (col.tag == "plaier" && tag == "Black Teeth") {
            StartCoroutine(Laimface());
            transform.GetChild(0).GetComponent<Image>().enabled = true;
            col.transform.GetChild(0).GetComponent<Image>().enabled = false;
            col.GetComponent<DragingScript>().BAckToPos();
            GetComponent<Animation>().Play();
            StartCoroutine(AfterTool(col.gameObject,2));
            GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().REPLAYGAMEfun(11);
            Handheld.Vibrate();
            if (PlayerPrefs.GetInt("PlayerChoice") == 0||PlayerPrefs.GetInt("PlayerChoice")==2) {
                GameObject.Find("SoundManager").GetComponent<SoundManager>().awwh_fun(0);

            }
            else {
                GameObject.Find("SoundManager").GetComponent<SoundManager>().awwh_fun(1);

            }
        }

        // Water contact: stops the "water" animation, plays a Canvas cleaning variant, and
        // RestartWater restarts it 5.2 seconds later.
        if (tag == "Water" && col.tag == "Water") {
            WaterCHK = true;
            GameObject.Find("water").GetComponent<Animation>().Stop();
            if (PlayerPrefs.GetInt("PlayerChoice") == 0) {
                GameObject.Find("Canvas").GetComponent<Animation>().Play("MouthCleaningAnimation");
            }
            else {
                GameObject.Find("Canvas").GetComponent<Animation>().Play("MouthCleaning2Animation");
            }

            StartCoroutine(RestartWater());
            GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().REPLAYGAMEfun(12);
        }

        // plaier on Teeth07 or Teeth08 queues a different Canvas animation 4.5 seconds later;
        // removing the box collider limits this to one time per tooth.
        if (col.tag == "plaier") {
            if (tag == "Teeth07" || tag == "Teeth08") {

                switch (tag) {
                    case "Teeth08":
                        StartCoroutine(PlayLater(1));

                        break;
                    case "Teeth07":
                        StartCoroutine(PlayLater(2));

                        break;
                }
                Destroy(GetComponent<BoxCollider2D>());
            }
        }

      // toolDrill touching toothFillUP plays the panel's tool-back animation with a voice and
      // vibration.
      if (col.tag == "toothFillUP" && tag == "toolDrill") {
            GameObject.Find("toothFillUP(1)").GetComponent<Animation>().Play("FillUPpanelToolBackAnimation");
            if (PlayerPrefs.GetInt("PlayerChoice") == 0 || PlayerPrefs.GetInt("PlayerChoice") == 2) {
                GameObject.Find("SoundManager").GetComponent<SoundManager>().awwh_fun(0);

            }
            else {
                GameObject.Find("SoundManager").GetComponent<SoundManager>().awwh_fun(1);

            }
            Handheld.Vibrate();
        }

        // toolDrill touching GermP plays the full animation, calls colsetoothFillUP, and queues
        // the filling sound 1.2 seconds later.
        if (col.tag == "GermP" && tag == "toolDrill") {
            GameObject.Find("toothFillUP(1)").GetComponent<Animation>().Play("FillUPpanelFULLAnimation");
            GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().colsetoothFillUP();
            GetComponent<AudioSource>().Play();
            StartCoroutine(PlayLater(3));

        }
    }

    /// <summary>
    /// Case 1 and case 2 play Canvas animations after 4.5 seconds; case 3 plays the filling sound
    /// after 1.2 seconds; any other value ends at once.
    /// </summary>
    IEnumerator PlayLater(int a) {
        switch (a) {
            case 1:
                yield return new WaitForSeconds(4.5f);
                GameObject.Find("Canvas").GetComponent<Animation>().Play("toothcame1Animation");
                break;
            case 2:
                yield return new WaitForSeconds(4.5f);
                GameObject.Find("Canvas").GetComponent<Animation>().Play("toothcame2Animation");
                break;
            case 3:
                yield return new WaitForSeconds(1.2f);
                GameObject.Find("SoundManager").GetComponent<SoundManager>().Water_Filling_fun();
                break;
        }

    }


    /// <summary>
    /// Case 1 totals three seconds: a giggle at one second, then the tool's back animation and
    /// onPROCESS cleared two seconds after that, ending the lock set by the oxygen contact. Case 2
    /// drops this object.
    /// </summary>
    IEnumerator AfterTool(GameObject tool,int b) {

        switch (b) {
            case 1:
                yield return new WaitForSeconds(1f);
            if (PlayerPrefs.GetInt("PlayerChoice") == 0 || PlayerPrefs.GetInt("PlayerChoice") == 2) {
                GameObject.Find("SoundManager").GetComponent<SoundManager>().Giggles_fun(0);

            }
            else {
                GameObject.Find("SoundManager").GetComponent<SoundManager>().Giggles_fun(1);

            }
            yield return new WaitForSeconds(2f);
                if (PlayerPrefs.GetInt("PlayerChoice") == 0) {
                    tool.GetComponent<Animation>().Play("OxygenBackAnimation");
                }
                else {
                    tool.GetComponent<Animation>().Play("OxygenBack2Animation");
                }
                GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().onPROCESS = false;
                break;
            case 2:
                yield return new WaitForSeconds(2.2f);
                // Gravity makes this object fall, and it is destroyed two seconds later, 4.2
                // seconds after the coroutine started.
                GetComponent<Rigidbody2D>().gravityScale = 1f;
                Destroy(gameObject, 2);
                break;
        }

    }

    /// <summary>
    /// Undoes the Water contact after 5.2 seconds: restarts the "water" animation, calls pipeFUN
    /// and clears WaterCHK.
    /// </summary>
    IEnumerator RestartWater() {
        yield return new WaitForSeconds(5.2f);
        GameObject.Find("water").GetComponent<Animation>().Play();
        GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().pipeFUN();
        WaterCHK = false;
    }

    /// <summary>
    /// Shows the "Laim face" Image and four grandchild Images for one second, then hides them.
    /// Overlapping runs are not tracked, so an earlier run hides them at its own one-second mark
    /// even if a later run just started.
    /// </summary>
    IEnumerator Laimface() {
        // A missing object or child throws here; catching it lets the wait and the hide step still
        // run.
        try {
            GameObject.Find("Laim face").GetComponent<Image>().enabled = true;
            GameObject.Find("Laim face").transform.GetChild(0).transform.GetChild(0).GetComponent<Image>().enabled = true;
            GameObject.Find("Laim face").transform.GetChild(0).transform.GetChild(1).GetComponent<Image>().enabled = true;
            GameObject.Find("Laim face").transform.GetChild(1).transform.GetChild(0).GetComponent<Image>().enabled = true;
            GameObject.Find("Laim face").transform.GetChild(1).transform.GetChild(1).GetComponent<Image>().enabled = true;
        }
        catch (System.Exception) { }

        yield return new WaitForSeconds(1);
        try {
            GameObject.Find("Laim face").GetComponent<Image>().enabled = false;
            GameObject.Find("Laim face").transform.GetChild(0).transform.GetChild(0).GetComponent<Image>().enabled = false;
            GameObject.Find("Laim face").transform.GetChild(0).transform.GetChild(1).GetComponent<Image>().enabled = false;
            GameObject.Find("Laim face").transform.GetChild(1).transform.GetChild(0).GetComponent<Image>().enabled = false;
            GameObject.Find("Laim face").transform.GetChild(1).transform.GetChild(1).GetComponent<Image>().enabled = false;
        }
        catch (System.Exception) { }
    }

    /// <summary>
    /// Reverses or ends effects started in OnTriggerEnter2D for the same tag pairs.
    /// </summary>
    private void OnTriggerExit2D(Collider2D col)
    {
        if (tag == "Tweezer"&& col.tag == "Tweezer") {
            // The tweezer loses its box collider so it cannot trigger again, then falls with
            // gravity 1 and is destroyed after two seconds.
            Destroy(col.GetComponent<BoxCollider2D>());
            GetComponent<Image>().enabled = true;
            transform.GetChild(0).GetComponent<Image>().enabled = false;
            transform.GetChild(1).GetComponent<Image>().enabled = false;
            col.GetComponent<Image>().enabled = true;
            col.GetComponent<Rigidbody2D>().gravityScale = 1;
            Destroy(col.gameObject, 2);
        }

        if (tag =="Smell" && col.tag == "Smell") {
            transform.GetChild(0).GetComponent<ParticleSystem>().Stop();

        }

        // Only stops the shrink; a partly shrunk pimple keeps its current size until touched
        // again.
        if (col.tag == "Pimple" && tag == "Pimple") {
            PimpleCHK = false;
        }

        if (col.tag == "toothBrush" && tag == "Yellowish") {
            YellowishChk =false;
            // Destroys the object one second later only once alpha has reached zero; otherwise the
            // fade pauses and resumes on the next brush contact.
            if (fadedColor.a <=0) {
                Destroy(gameObject, 1);
            }
            transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
        }

    }
}
