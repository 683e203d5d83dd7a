// Stand-ins for NGUI's UILabel, FingerGestures' swipe and the AdMob plug-in, which keeps what was asked.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class FingerGestures {
	public enum SwipeDirection { Left, Right }
}

public class SwipeGesture {
	public FingerGestures.SwipeDirection Direction;
}

public enum AdMobAndroidAd { smartBanner }
public enum AdMobAdPlacement { BottomCenter }

public static class AdMobAndroid {
	public static string bannerId;
	public static bool interstitialRequested, interstitialShown;
	public static void createBanner(string id, AdMobAndroidAd type, AdMobAdPlacement placement) => bannerId = id;
	public static void requestInterstital(string id) => interstitialRequested = true;
	/// <summary>
	/// Ready once requested; the real plug-in waits until an ad has loaded.
	/// </summary>
	public static bool isInterstitalReady() => interstitialRequested;
	public static void displayInterstital() => interstitialShown = true;
}
