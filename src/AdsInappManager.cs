/*
 * Shows interstitial ads through the ironSource SDK and opens the more-apps, rating and privacy
 * pages. The app key and the three addresses are set on the object in the scene.
 */
using UnityEngine;

public class AdsInappManager : MonoBehaviour {

	public string appKey;
	public string moreAppsURL;
	public string rateUsURL;
	public string privacyPolicyURL;

	void Awake () {
		IronSource.Agent.init (appKey);
		IronSource.Agent.loadInterstitial ();
	}

	/// <summary>
	/// Shows an interstitial only when one is ready; either way the next one is asked for.
	/// </summary>
	public void showInterstitialAd () {
		if (IronSource.Agent.isInterstitialReady ()) {
			IronSource.Agent.showInterstitial ();
		}
		IronSource.Agent.loadInterstitial ();
	}

	public void showMoreApps () {
		Application.OpenURL (moreAppsURL);
	}

	public void showRateUs () {
		Application.OpenURL (rateUsURL);
	}

	public void ShowPrivacyPolicy () {
		Application.OpenURL (privacyPolicyURL);
	}
}
