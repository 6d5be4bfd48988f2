// Stand-in for the MdotM ad plugin for Android. An ad service is not rebuilt: this one serves blank
// ads and answers each request at once with its received event, or, where a test sets serveErrors,
// with its error event. Not the plugin's code.
using System;

public enum MdotMBanner {
	BANNER_SIZE_STANDARD,
	BANNER_SIZE_320,
	BANNER_SIZE_468,
	BANNER_SIZE_728
}

public enum MdotMAdLocation {
	TOP,
	BOTTOM
}

public static class MdotMAndroid {
	public static bool serveErrors;

	public static void init(string appKey, int refreshInterval, bool testMode, bool enableCaching) {
	}

	public static void createBanner(MdotMBanner size, MdotMAdLocation location) {
		Console.WriteLine("MdotM banner " + size + " at " + location);
		MdotMAndroidManager.Answer(true);
	}

	public static void requestInterstitialAd() {
		MdotMAndroidManager.Answer(false);
	}

	public static void showInterstitialAd() {
		Console.WriteLine("MdotM interstitial shown");
	}
}

public static class MdotMAndroidManager {
	public static event Action onReceiveBannerAdEvent;
	public static event Action onReceiveBannerAdErrorEvent;
	public static event Action onReceiveInterstitialAdEvent;
	public static event Action onReceiveInterstitialAdErrorEvent;

	internal static void Answer(bool banner) {
		Action handlers;
		if (banner)
			handlers = MdotMAndroid.serveErrors ? onReceiveBannerAdErrorEvent : onReceiveBannerAdEvent;
		else
			handlers = MdotMAndroid.serveErrors ? onReceiveInterstitialAdErrorEvent : onReceiveInterstitialAdEvent;
		if (handlers != null)
			handlers();
	}
}
