/*
 * Stand-in for the ironSource ads SDK, not its code: only the interstitial calls that
 * AdsInappManager makes. After init, a load makes an ad ready; a show prints that an interstitial
 * was shown and uses the ad up. No network is used and nothing is displayed.
 */
using UnityEngine;

public class IronSource
{
	public static IronSource Agent { get; } = new IronSource ();

	string appKey;
	bool interstitialReady;

	public void init (string appKey) {
		this.appKey = appKey;
	}

	public void loadInterstitial () {
		interstitialReady = appKey != null;
	}

	public bool isInterstitialReady () {
		return interstitialReady;
	}

	public void showInterstitial () {
		if (!interstitialReady)
			return;
		interstitialReady = false;
		Debug.Log ("ironSource: interstitial shown");
	}
}
