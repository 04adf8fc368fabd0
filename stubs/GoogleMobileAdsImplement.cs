// Stand-in for the ad service's plug-in (interstitials and video ads), which is not rebuilt here:
// each call prints the ad that would show.
using UnityEngine;

public class GoogleMobileAdsImplement {
	public static GoogleMobileAdsImplement Instance = new GoogleMobileAdsImplement();

	public void ShowInterstitial() {
		Debug.Log("Ad: interstitial");
	}

	public void ShowUnityAds() {
		Debug.Log("Ad: video ad");
	}
}
