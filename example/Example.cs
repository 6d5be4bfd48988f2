// Does the engine's part, which Unity's editor and player would: lays out the scene with its
// components and wired fields, loads it, and runs frames for the commands on standard input.
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Builds the same scene as the tests, but whole, and turns each line of standard input into input
/// and frames.
/// </summary>
public static class Example {

	public static void Main() {
		MainBehaviour main = Load();
		string line;
		// Engine.quit is checked before each read, so no line is read after a frame calls
		// Application.Quit; the end of input also ends the loop.
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			Run(main, line);
			Console.WriteLine(Show(main));
		}
	}

	/// <summary>
	/// Lays out and loads the scene; its main behaviour holds all that the commands use.
	/// </summary>
	public static MainBehaviour Load() {
		// Clearing first lets a repeated Load start with an empty scene at time zero. Each
		// GameObject joins Engine.objects when it is constructed, so every object placed below is
		// part of the scene.
		Engine.Clear();
		Screen.width = 480;
		// With a height of 800 and the camera's orthographic size of 5, one pixel is 10/800 =
		// 0.0125 world units. The 480 by 800 screen therefore spans 6 by 10 units around the
		// camera.
		Screen.height = 800;
		Resolution resolution = new Resolution();
		resolution.width = 480;
		resolution.height = 800;
		// MdotMBehaviour picks its banner from Screen.width, where 480 gives BANNER_SIZE_468 in
		// the tests, and MDotManager picks from currentResolution.width.
		Screen.currentResolution = resolution;
		// As the first object with a Camera, this is the one Camera.main returns, and Show reads
		// its x.
		Place("Main Camera", 0.0f, 0.0f, -10.0f).AddComponent<Camera>();

		MainBehaviour main = Place("Main", 0.0f, 0.0f, 0.0f).AddComponent<MainBehaviour>();
		// The parts lie 20 units apart on x, more than the screen's 6-unit width, so only one part
		// can be in view at a time.
		main._part1Pos = Place("Part 1", 0.0f, 0.0f, 0.0f).transform;
		main._part2Pos = Place("Part 2", -20.0f, 0.0f, 0.0f).transform;
		main._part3Pos = Place("Part 3", -40.0f, 0.0f, 0.0f).transform;

		main._fingerprint = Place("Fingerprint", 0.0f, 0.0f, 0.0f);
		// This box is 2 units on each side around the origin. With the camera at x 0 and y 0, a
		// ray from ScreenPointToRay hits it only for pixels 160 to 320 across and 320 to 480 up.
		main._fingerprint.AddComponent<BoxCollider>().size = new Vector3(2.0f, 2.0f, 2.0f);
		main._glow = Place("Glow", 0.0f, 0.0f, -1.0f);
		main._glow.AddComponent<Renderer>();
		main._glow.AddComponent<GlowBehaviour>();
		main._bar1 = Place("Scan bar 1", 0.0f, -2.0f, -1.0f);
		main._bar1.AddComponent<MoveBarBehaviour>()._moveDistance = 4.0f;
		main._bar2 = Place("Scan bar 2", 0.0f, 2.0f, -1.0f);
		main._bar2.AddComponent<MoveBarBehaviour>()._moveDistance = -4.0f;
		Place("Measure bar 1", -22.0f, -3.0f, 0.0f).AddComponent<MeasureBar>();
		Place("Measure bar 2", -18.0f, -3.0f, 0.0f).AddComponent<MeasureBar>();
		main._particleObject = Place("Touch particles", 0.0f, 0.0f, -2.0f).AddComponent<ParticleEmitter>();
		main._particleScan2 = Place("Scan particles", 0.0f, 0.0f, -2.0f).AddComponent<ParticleSystem>();
		main._particleObjectAnalize = Place("Analysis particles", -20.0f, 0.0f, -2.0f).AddComponent<ParticleSystem>();
		GameObject part2 = Place("Analysis part 2 particles", -20.0f, 0.0f, -2.0f);
		main._particleObjectAnalyzePart2 = part2.AddComponent<ParticleSystem>();
		part2.AddComponent<SinGraph>();

		main._phase1Hendl = Place("Chicken 1", 0.0f, -3.0f, 0.0f).AddComponent<PackedSprite>();
		main._phase2Hendl = Place("Chicken 2", -20.0f, -3.0f, 0.0f).AddComponent<PackedSprite>();
		main._phase3Hendl = Place("Chicken 3", -40.0f, -1.0f, 0.0f).AddComponent<PackedSprite>();
		main._resultBackground = Place("Result background", -40.0f, 0.0f, 1.0f).AddComponent<PackedSprite>();
		main._resultBackground.Color = Color.white;
		main._phase3ReturnButton = Place("Return button", -40.0f, -4.0f, 0.0f).AddComponent<UIButton>();
		main._idleText = Text("Idle text", 0.0f, "Hold your finger on the print");
		// The touch text starts as a language key. TranslateSpriteTextBehaviour replaces it with
		// the key's Language text when the scene loads, so COLLECTING_DATA becomes "Collecting
		// data".
		main._touchText = Text("Touch text", 0.0f, "COLLECTING_DATA");
		main._touchText.gameObject.AddComponent<TranslateSpriteTextBehaviour>();
		main._analyzeText = Text("Analysis text", -20.0f, string.Empty);
		main._resultTitle = Text("Result title", -40.0f, string.Empty);
		main._resultDescription = Text("Result description", -40.0f, string.Empty);

		// Each panel starts 2 units from its own target object.
		main._analyzePart1 = Panel("Analysis panel 1", -23.0f, -21.0f);
		main._analyzePart2 = Panel("Analysis panel 2", -17.0f, -19.0f);
		main._facebookBehaviour = Place("Facebook", 0.0f, 0.0f, 0.0f).AddComponent<FacebookBehaviour>();
		main._facebookBehaviour._appId = "YOUR_FACEBOOK_APP_ID";
		main._mdotmBehaviour = Place("Ads", 0.0f, 0.0f, 0.0f).AddComponent<MdotMBehaviour>();
		main._mdotmBehaviour._appKeyId = "YOUR_MDOTM_APP_KEY";
		main._mdotmBehaviour._enableObjectOnBannerAdErrorEvent = Place("Banner fallback", 0.0f, -4.5f, 0.0f);
		// DisableOnAwake hides each fallback at load. MdotMBehaviour shows it again when the
		// matching ad request answers with its error event.
		main._mdotmBehaviour._enableObjectOnBannerAdErrorEvent.AddComponent<DisableOnAwake>();
		main._mdotmBehaviour._enableObjectOnInterstitionalAdError = Place("Interstitial fallback", 0.0f, 0.0f, -3.0f);
		main._mdotmBehaviour._enableObjectOnInterstitionalAdError.AddComponent<DisableOnAwake>();
		Place("Ad manager", 0.0f, 0.0f, 0.0f).AddComponent<MDotManager>();

		Place("Cloud", 0.0f, 4.0f, 2.0f).AddComponent<SinYBehaviour>();
		GameObject feather = Place("Feather", 0.0f, 1.0f, -1.0f);
		feather.AddComponent<TimedObjectDestructor>().timeOut = 3.0f;
		// The tip is a child, so when the feather's destructor removes it after 3 seconds the
		// engine removes the tip too, because detachChildren stays at its default.
		Place("Feather tip", 0.0f, 1.5f, -1.0f).transform.parent = feather.transform;
		Place("GUIDs", 0.0f, 0.0f, 0.0f).AddComponent<FG_GameObjectGUIDs>();
		GameObject moreApps = Place("More apps", 0.0f, 0.0f, 0.0f);
		GUITexture button = moreApps.AddComponent<GUITexture>();
		// The inset covers pixels 0 to 100 across and 700 to 800 up, the top-left corner, since
		// screen y counts up from the bottom.
		button.pixelInset = new Rect(0.0f, 700.0f, 100.0f, 100.0f);
		button.color = Color.white;
		moreApps.AddComponent<AudioSource>();
		moreApps.AddComponent<ButtonMoreAppWallHtmlScript>();

		// Load runs Awake and then OnEnable on every active object placed above. Start waits for
		// the first frame, so Show before any command prints the state as it is before Start.
		Engine.Load();
		return main;
	}

	static GameObject Place(string name, float x, float y, float z) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	static SpriteText Text(string name, float x, string text) {
		SpriteText sprite = Place(name, x, 3.0f, 0.0f).AddComponent<SpriteText>();
		sprite.Text = text;
		return sprite;
	}

	static TranslateToTarget Panel(string name, float x, float targetX) {
		TranslateToTarget panel = Place(name, x, 1.0f, 0.0f).AddComponent<TranslateToTarget>();
		panel._targetPos = Place(name + " target", targetX, 1.0f, 0.0f).transform;
		return panel;
	}

	/// <summary>
	/// One command; each takes at least one frame.
	/// </summary>
	public static void Run(MainBehaviour main, string command) {
		string[] words = command.Split(' ');
		// A missing number counts as 0. Numbers use '.' whatever the system's culture is.
		float x = words.Length > 1 ? float.Parse(words[1], CultureInfo.InvariantCulture) : 0.0f;
		float y = words.Length > 2 ? float.Parse(words[2], CultureInfo.InvariantCulture) : 0.0f;
		switch (words[0]) {
			case "touch":
				// Touch coordinates are screen pixels counted from the bottom left, as
				// ScreenPointToRay reads them.
				Input.TouchDown(x, y);
				break;
			case "move":
				Input.TouchMove(x, y);
				break;
			case "release":
				// Release and cancel keep the finger's last position.
				Input.TouchUp();
				break;
			case "cancel":
				Input.TouchCancel();
				break;
			case "escape":
				Input.PressEscape();
				break;
			case "return":
				main.OnBack();
				break;
			case "share":
				main._facebookBehaviour.OnShare();
				break;
			case "wait":
				// For example, "wait 2" runs round(2 × 30) = 60 frames at the default rate and
				// returns without the extra frame below; "wait" on its own runs one frame.
				Engine.Run(x);
				return;
		}
		// Any other word, an empty line included, gets only this frame. The frame ends with
		// Input.EndFrame, which turns a new touch into a held one, so "touch" followed by "wait"
		// keeps the finger down.
		Engine.Frame();
	}

	/// <summary>
	/// What the screen shows: the active texts, each chicken's animation, the result background's
	/// colour and the camera's x.
	/// </summary>
	public static string Show(MainBehaviour main) {
		string shown = string.Empty;
		foreach (SpriteText text in new SpriteText[] { main._idleText, main._touchText, main._analyzeText, main._resultTitle, main._resultDescription })
			if (text.gameObject.active)
				shown += "[" + text.Text + "] ";
		// playingAnim is -1 for a chicken that has not played an animation yet. The colour prints
		// as RGBA with three decimals.
		return shown + "chickens " + main._phase1Hendl.playingAnim + " " + main._phase2Hendl.playingAnim + " " + main._phase3Hendl.playingAnim
			+ ", background " + main._resultBackground.Color + ", camera x " + Camera.main.transform.position.x;
	}
}
