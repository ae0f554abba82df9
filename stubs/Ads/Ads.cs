// Stand-ins for the ad networks, the store links and the Google Play sign-in: each prints what it
// was asked and shows nothing.
using System;
using UnityEngine;

namespace GssAdSdk {
	public static class MelrovikAds {
		public const int BannerTopLeftPosition = 0;
		public static void getBanner(string screen, int position, bool show) { Console.WriteLine("ad: banner asked for " + screen); }
		public static void getInterestitial(string screen) { Console.WriteLine("ad: interstitial asked for " + screen); }
		public static void destroyBanners() { Console.WriteLine("ad: banners removed"); }
	}

	public static class TenlogixAds {
		public static void getInterestitial(string screen) { Console.WriteLine("ad: interstitial asked for " + screen); }
	}
}

public static class AdNetworkID_Android {
	public const string MORE_APPS_URL = "market://search?q=pub:Publisher";
	public const string Rate_US_URL = "market://details?id=com.publisher.game";
}

public static class GooglePlayCenterWrapper {
	public static void Instance() { }
	public static void beginSignIn() { Console.WriteLine("Google Play: nobody is signed in"); }
}

// The component on the scene object "UnityAds".
public class UnityAds : MonoBehaviour {
	void ShowUnityVideo() { Console.WriteLine("ad: video asked for"); }
}
