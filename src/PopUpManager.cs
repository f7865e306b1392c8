/*
 * The quit popup that Escape opens on the menu: its yes button quits the application and its no
 * button closes the popup again.
 */
using UnityEngine;

public class PopUpManager : MonoBehaviour {

	public GameObject ApplicationQuitPopup;

	public void displayApplicationQuitPopup () {
		ApplicationQuitPopup.SetActive (true);
	}

	public void ApplicationQuitYes () {
		Application.Quit ();
	}

	public void ApplicationQuitNo () {
		ApplicationQuitPopup.SetActive (false);
	}
}
