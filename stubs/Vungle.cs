// Stand-in for the Vungle video ad plugin for Android. An ad service is not rebuilt: a blank video
// is ready once init has run, unless a test sets noVideo. Not the plugin's code.
using System;

public static class VungleAndroid {
	public static bool noVideo;

	static bool _started;

	public static void init(string appId) {
		_started = true;
	}

	public static void setSoundEnabled(bool enabled) {
	}

	public static bool isVideoAvailable() {
		return _started && !noVideo;
	}

	public static void displayAdvert() {
		Console.WriteLine("Vungle video shown");
	}
}
