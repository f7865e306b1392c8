/*
 * Lets UI objects be dragged with the pointer and snapped back on release. OneDown records the
 * start position and sets dragging. Update follows the pointer while Fire1 is held and restores
 * position, rotation, scale and images when the mouse button is released. MainGAMEScript's
 * onPROCESS picks who may start a drag: when true only puzzle pieces and toolDrill, when false any
 * object, with per-tag rotation, sounds and examboard calls. Non-puzzle objects also drag the "Eye
 * Ball" object along and return it on release.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DragingScript : MonoBehaviour {

	/// <summary>
	/// Position that the release in Update snaps the object back to.
	/// </summary>
	Vector3 startPosition;
    /// <summary>
    /// Puzzle-piece scale saved before OneDown enlarges it, restored on release.
    /// </summary>
    Vector3 startScale;
    /// <summary>
    /// Eye Ball position captured 0.3 seconds after Start; used to put it back after each drag.
    /// </summary>
    Vector3 startEyeBall;
    /// <summary>
    /// When false, releasing an oxygen or plaier tool leaves its Image swap in place; BAckToPos
    /// clears it and afterDelay case 2 sets it again 3.5 seconds later.
    /// </summary>
    bool plaierchk=true;

        bool dragging;
    /// <summary>
    /// While true, Update turns indicatorBar 5 degrees per frame, about 300 degrees per second at
    /// 60 fps.
    /// </summary>
    bool indicatorSpinning=false;

    GameObject EyeBall;
    GameObject indicatorBar;

    void Start ()
    {
        // The coroutine waits before reading EyeBall, so it is already assigned by the Find below.
        StartCoroutine(afterDelay(1));
        if (tag != "Puzzle Piece1" && tag != "Puzzle Piece2" && tag != "Puzzle Piece3" && tag != "Puzzle Piece4" && tag != "Puzzle Piece5" &&
            tag != "Puzzle Piece6" && tag != "Puzzle Piece7" && tag != "Puzzle Piece8") {
            // Puzzle pieces never look up the Eye Ball, so EyeBall stays null for them.
            EyeBall = GameObject.Find("Eye Ball");
        }
   }
    /// <summary>
    /// Case 1 stores the Eye Ball's start position; case 2 ends a BAckToPos hold by restoring the
    /// tool's Image and re-enabling plaierchk.
    /// </summary>
    IEnumerator afterDelay(int a) {
        switch (a) {
            case 1:
                yield return new WaitForSeconds(0.3f);
                if (tag != "Puzzle Piece1" && tag != "Puzzle Piece2" && tag != "Puzzle Piece3" && tag != "Puzzle Piece4" && tag != "Puzzle Piece5" &&
            tag != "Puzzle Piece6" && tag != "Puzzle Piece7" && tag != "Puzzle Piece8") {
                    startEyeBall = EyeBall.transform.position;

                }
                break;
            case 2:
                yield return new WaitForSeconds(3.5f);
                GetComponent<Image>().enabled = true;
                transform.GetChild(0).GetComponent<Image>().enabled = false;
                plaierchk = true;
                break;
        }
    }
    /// <summary>
    /// Begins a drag. onPROCESS is read twice, so the onPROCESS branch and the free branch are
    /// checked separately, and the free branch also covers puzzle pieces and toolDrill.
    /// </summary>
    public void OneDown()
    {
        if (GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().onPROCESS) {
            if (tag == "Puzzle Piece1" || tag == "Puzzle Piece2" || tag == "Puzzle Piece3" || tag == "Puzzle Piece4" || tag == "Puzzle Piece5" ||
            tag == "Puzzle Piece6" || tag == "Puzzle Piece7" || tag == "Puzzle Piece8") {
                startPosition = transform.position;
                dragging = true;

                startScale = transform.localScale;
                // Each piece gets a fixed enlarged scale rather than a multiple of its own;
                // assigning a Vector2 sets z to 0.
                switch (tag) {
                    case "Puzzle Piece1":
                        transform.localScale = new Vector2(1.2f, 2.5f);
                        break;
                    case "Puzzle Piece2":
                        transform.localScale = new Vector2(1f, 3.1f);
                        break;
                    case "Puzzle Piece3":
                        transform.localScale = new Vector2(1.2f, 3f);
                        break;
                    case "Puzzle Piece4":
                        transform.localScale = new Vector2(1.5f, 2.5f);
                        break;
                    case "Puzzle Piece5":
                        transform.localScale = new Vector2(2.1f, 2f);
                        break;
                    case "Puzzle Piece6":
                        transform.localScale = new Vector2(2f, 2.5f);
                        break;
                    case "Puzzle Piece7":
                        transform.localScale = new Vector2(1.7f, 2.7f);
                        break;
                    case "Puzzle Piece8":
                        transform.localScale = new Vector2(2f, 2.5f);
                        break;


                }
            }
            if (tag == "toolDrill") {
                startPosition = transform.position;
                dragging = true;

            }
        }
        if (!GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().onPROCESS) {

            startPosition = transform.position;
            dragging = true;

            // Spot and toothBrush turn 90 degrees while held; release sets them back to 0.
            if ("Spot" == tag || "toothBrush" == tag) {
                transform.Rotate(new Vector3(0, 0, 90));
                if (PlayerPrefs.GetInt("PlayerChoice") == 0 || PlayerPrefs.GetInt("PlayerChoice") == 2) {
                    GameObject.Find("SoundManager").GetComponent<SoundManager>().MAN_sound_FUN();

                }
                else {
                    GameObject.Find("SoundManager").GetComponent<SoundManager>().Female_sound_fun();

                }
                if ("Spot" == tag) {
                    GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().examboard(0);
                }
                if ("toothBrush" == tag) {
                    GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().examboard(2);
                }
            }

            if ("Spot" == tag || tag == "germs") {
                GetComponent<AudioSource>().Play();

            }
            // Rotate is relative, while release sets fixed angles: Dirt 90, Pimple -90, Tweezer 0.
            // A released Pimple at -90 therefore shows at -20 on its next press.
            if (tag == "Dirt" || tag == "Pimple" || tag == "Tweezer") {

                transform.Rotate(new Vector3(0, 0, 70));
                if (PlayerPrefs.GetInt("PlayerChoice") == 0 || PlayerPrefs.GetInt("PlayerChoice") == 2) {
                    GameObject.Find("SoundManager").GetComponent<SoundManager>().MAN_sound_FUN();

                }
                else {
                    GameObject.Find("SoundManager").GetComponent<SoundManager>().Female_sound_fun();

                }

                if (tag == "Dirt") {
                    GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().examboard(5);
                }
                if (tag == "Pimple") {
                    GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().examboard(6);
                }
                if (tag == "Tweezer") {
                    GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().examboard(7);
                }

            }
            // germs shows all child Images and spins the first child until release.
            if (tag == "germs") {
                GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().examboard(1);
                for (int i = 0; i < transform.GetChildCount(); i++) {
                    transform.GetChild(i).GetComponent<Image>().enabled = true;
                }
                indicatorSpinning = true;
                indicatorBar = transform.GetChild(0).gameObject;

            }
            // oxygen and plaier hide their own Image and show their first child while held.
            if (tag == "oxygen" || tag == "plaier") {
                GetComponent<Image>().enabled = false;
                transform.GetChild(0).GetComponent<Image>().enabled = true;
                if (tag == "plaier") {
                    GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().examboard(4);
                }
            }


            // Male voice for PlayerChoice 0 or 2, female voice otherwise.
            if (tag == "plaier" || tag == "TeethCurve1" || tag == "circle" || tag == "germs") {
                if (PlayerPrefs.GetInt("PlayerChoice") == 0 || PlayerPrefs.GetInt("PlayerChoice") == 2) {
                    GameObject.Find("SoundManager").GetComponent<SoundManager>().MAN_sound_FUN();

                }
                else {
                    GameObject.Find("SoundManager").GetComponent<SoundManager>().Female_sound_fun();

                }
            }

            if (tag == "TeethCurve1") {
                GameObject.Find("MainGAMEManager").GetComponent<MainGAMEScript>().examboard(3);
            }

            if (tag == "circle") {
                GameObject.Find("circle").GetComponent<Animation>().Play();
            }


        }


    }


    /// <summary>
    /// Called from the plaier contact in ColliderScript; the tool keeps its held look for 3.5
    /// seconds instead of resetting on release.
    /// </summary>
    public void BAckToPos() {
        plaierchk = false;
        StartCoroutine(afterDelay(2));
    }

    void Update () {

        // The release check runs before the follow step, so on the release frame dragging is
        // already false and the object stays at startPosition.
        if (Input.GetMouseButtonUp(0) && dragging== true) {

            transform.position = startPosition;
            dragging = false;
            // Objects without an AudioSource throw here; the catch lets the rest of the reset run.
            try {
                GetComponent<AudioSource>().Stop();
            }
            catch (System.Exception) { }

                // Dirt is first set to 0 here and then to 90 just below.
                if (tag == "Spot" || "toothBrush" == tag|| tag == "Dirt"|| tag == "Tweezer" ) {
                transform.localEulerAngles = new Vector3(0, 0, 0);

            }
            if (tag == "Dirt") {
                transform.localEulerAngles = new Vector3(0, 0, 90);
            }
            if (tag == "Pimple") {
                transform.localEulerAngles = new Vector3(0, 0, -90);
            }

            if (tag != "Puzzle Piece1" && tag != "Puzzle Piece2" && tag != "Puzzle Piece3" && tag != "Puzzle Piece4" && tag != "Puzzle Piece5" &&
            tag != "Puzzle Piece6" && tag != "Puzzle Piece7" && tag != "Puzzle Piece8") {
                // Puts the Eye Ball back where afterDelay recorded it.
                EyeBall.transform.position = startEyeBall;
            }
            if (tag == "Puzzle Piece1" || tag == "Puzzle Piece2" || tag == "Puzzle Piece3" || tag == "Puzzle Piece4" || tag == "Puzzle Piece5" ||
            tag == "Puzzle Piece6" || tag == "Puzzle Piece7" || tag == "Puzzle Piece8") {
                // Restores x and y from startScale; z becomes 0.
                transform.localScale = new Vector2(startScale.x, startScale.y);
            }

            if (tag == "germs") {

                for (int i = 0; i < transform.GetChildCount(); i++) {
                    transform.GetChild(i).GetComponent<Image>().enabled = false;
                }
                indicatorSpinning = false;

            }

           // The tool's Image returns on release only when no BAckToPos hold is active.
           if(tag == "oxygen" || tag == "plaier") {
                if (plaierchk) {
                        GetComponent<Image>().enabled = true;
                        transform.GetChild(0).GetComponent<Image>().enabled = false;
                    }
            }

            if (tag == "circle") {
                GameObject.Find("circle").GetComponent<Animation>().Stop();
                GameObject.Find("circle").GetComponent<Image>().enabled = false;

            }

        }

        if(Input.GetButton("Fire1") && dragging == true ) {
            // Follows the pointer in world space while keeping the z recorded at drag start.
            Vector2 pos =Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position = new Vector3(pos.x,pos.y,startPosition.z);
            // The Eye Ball is placed at the object's position divided by 16, including z, so an
            // object at (8, 4) puts it at (0.5, 0.25).
            if (EyeBall != null)
                EyeBall.transform.position = transform.position/16;
        }

        if (indicatorSpinning) {
            indicatorBar.transform.Rotate(new Vector3(0, 0,5));
        }

	}
}
