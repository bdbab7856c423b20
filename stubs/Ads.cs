// Stand-in for the interstitial ad plugin: a request is logged; no ad is shown.
public static class JavaInf {
	public static void ShowInterstitialAd(object[] args) {
		UnityEngine.Debug.Log("Interstitial ad requested: " + string.Join(", ", args ?? new object[0]));
	}
}
