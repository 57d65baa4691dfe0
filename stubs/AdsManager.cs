// Stand-in for the ad service: prints what it is asked. It has no video to show, so no reward
// ever follows.
using UnityEngine;

public class AdsManager {
	public static AdsManager Instance = new AdsManager();

	public void showBanner() {
		Engine.log("[ads] showBanner");
	}

	public void hideBanner() {
		Engine.log("[ads] hideBanner");
	}

	public void UniversalAd() {
		Engine.log("[ads] UniversalAd");
	}

	public void ShowInterstitail() {
		Engine.log("[ads] ShowInterstitail");
	}

	public void ShowRewardedUnityADS() {
		Engine.log("[ads] ShowRewardedUnityADS: no video");
	}
}
