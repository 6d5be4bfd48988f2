/*
 * Tests for the game's parts: each builds a small scene from the UnityEngine classes shown here
 * and drives it with Engine.Load, Frame and Run, or calls a plain class directly. The constructor
 * runs before every test. It sends Console output into _output, so a test can check printed lines
 * such as banners, sounds and OpenURL. It also clears the scene, time and input, and turns ad
 * errors off. Screen.width and Screen.currentResolution are not reset, so each test that depends
 * on them sets them itself. The scene lives in statics, so the assembly attribute below keeps the
 * tests from running at the same time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Irrelevant;
using UnityEngine;
using Xunit;

// The engine stand-in keeps the scene in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PartsTests {

	StringWriter _output = new StringWriter();

	public PartsTests() {
		Console.SetOut(_output);
		Engine.Clear();
		MdotMAndroid.serveErrors = false;
	}

	/// <summary>
	/// Awake is called directly, outside any engine load, and the private _entries list is read by
	/// reflection. If that field is renamed, GetField returns null and the call on it throws.
	/// </summary>
	public static List<TextResources.Entry> Entries() {
		TextResources texts = new TextResources();
		texts.Awake();
		return (List<TextResources.Entry>)typeof(TextResources).GetField("_entries", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(texts);
	}

	/// <summary>
	/// The DisableOnAwake component hides the object once Engine.Load wakes it, so it stands for a
	/// fallback that starts hidden.
	/// </summary>
	static GameObject Hidden(string name) {
		GameObject o = new GameObject(name);
		o.AddComponent<DisableOnAwake>();
		return o;
	}

	[Fact]
	public void FaderFadesClampsAtTheTargetSetsAndEases() {
		Fader fader = new Fader();
		fader.FadeTo(10.0f, 2.0f);
		fader.Update(0.5f);
		Assert.Equal(2.5f, fader.GetValue());
		// 1.464 equals 10·(1 − cos(π·0.25))/2, a cosine ease a quarter of the way into the fade;
		// the linear value at that point is 2.5.
		Assert.Equal(1.464f, fader.GetValueSin(), 3);
		// Going 5 seconds past a 2-second fade stops exactly at the target, and IsFading turns
		// false.
		fader.Update(5.0f);
		Assert.Equal(10.0f, fader.GetValue());
		Assert.False(fader.IsFading());
		fader.FadeTo(4.0f, 1.0f);
		fader.Update(5.0f);
		Assert.Equal(4.0f, fader.GetValue());
		// SetTo jumps to the value, so both the linear and the eased readings give 7 and no fade
		// is left.
		fader.SetTo(7.0f);
		Assert.Equal(7.0f, fader.GetValueSin());
		Assert.False(fader.IsFading());
	}

	[Fact]
	public void GlowFadesItsTintInAndOut() {
		GameObject o = new GameObject("glow");
		Material material = o.AddComponent<Renderer>().material;
		GlowBehaviour glow = o.AddComponent<GlowBehaviour>();
		Engine.Load();
		Assert.Equal(new Color(1.0f, 0.0f, 0.0f, 0.0f), material.GetColor("_TintColor"));
		glow.FadeIn();
		// At the default 30 frames a second, Run(1.0f) is 30 frames.
		Engine.Run(1.0f);
		Assert.Equal(glow._maxAlpha, material.GetColor("_TintColor").a);
		glow.FadeOut();
		Engine.Run(1.0f);
		Assert.Equal(0.0f, material.GetColor("_TintColor").a);
	}

	[Fact]
	public void TranslateToTargetMovesAnimatedAndAtOnce() {
		GameObject target = new GameObject("target");
		target.transform.position = new Vector3(10.0f, 4.0f, 7.0f);
		GameObject panel = new GameObject("panel");
		panel.transform.position = new Vector3(0.0f, 0.0f, 2.0f);
		TranslateToTarget move = panel.AddComponent<TranslateToTarget>();
		move._targetPos = target.transform;
		Engine.Load();
		// Loading alone gives the target the panel's z of 2 and leaves its x and y alone.
		Assert.Equal(new Vector3(10.0f, 4.0f, 2.0f), target.transform.position);
		move.FadeIn(true);
		Engine.Run(1.0f);
		Assert.InRange(panel.transform.position.x, 3.0f, 7.0f);
		Assert.InRange(panel.transform.localScale.x, 0.4f, 0.9f);
		Engine.Run(1.5f);
		Assert.Equal(new Vector3(10.0f, 4.0f, 2.0f), panel.transform.position);
		Assert.Equal(1.0f, panel.transform.localScale.x);
		move.FadeOut(false);
		// FadeOut(false) acts at once, with no frame run: the panel is back at its start at scale
		// 0.3.
		Assert.Equal(new Vector3(0.0f, 0.0f, 2.0f), panel.transform.position);
		Assert.Equal(0.3f, panel.transform.localScale.x);
	}

	[Fact]
	public void MovementRecorderKeepsSamplesAndBounds() {
		MovementRecorder recorder = new MovementRecorder();
		recorder.Initialize(4.0f);
		recorder.RecordValue(0.05f, new Vector3(1.0f, 2.0f, 3.0f));
		recorder.RecordValue(0.15f, new Vector3(3.0f, -2.0f, 3.0f));
		// A time between two samples gives the earlier one, and a time past the last sample gives
		// the last one.
		Assert.Equal(new Vector3(1.0f, 2.0f, 3.0f), recorder.GetValue(0.09f));
		Assert.Equal(new Vector3(3.0f, -2.0f, 3.0f), recorder.GetValue(0.19f));
		Assert.Equal(new Vector3(3.0f, -2.0f, 3.0f), recorder.GetValue(9.0f));
		// Each extent is the samples' span plus 0.1: x from 1 to 3 gives 2.1, y from −2 to 2 gives
		// 4.1, and a highest y of 2 gives a max of 2.1. The asserts check 4 decimal places.
		Assert.Equal(2.1f, recorder.GetExtentX(), 4);
		Assert.Equal(4.1f, recorder.GetExtentY(), 4);
		Assert.Equal(1.95f, recorder.GetMiddleX(), 4);
		Assert.Equal(2.1f, recorder.GetMaxY(), 4);
	}

	[Fact]
	public void TextResourcesHoldThirtyTwoTranslatedEntries() {
		List<TextResources.Entry> entries = Entries();
		Assert.Equal(32, entries.Count);
		Assert.Equal("Vigilance", entries[0].Headline);
		Assert.StartsWith("You are wide awake", entries[0].Description);
		Assert.Equal(HendlAnims.AUFMERKSAM, entries[0].anim);
		Assert.Equal("Anger", entries[31].Headline);
		Assert.Equal("Something made you cross. Say calmly what bothers you.", entries[31].Description);
		Assert.Equal(Color.red, entries[31].color);
		Assert.Equal(HendlAnims.WUT, entries[31].anim);
		Assert.Equal(32, entries.Select(e => e.Description).Distinct().Count());
		// A headline containing TITLE or a description containing DESCRIPTION would mean that
		// Language.Get fell back to returning the key, so a line is missing from
		// Resources/Language.txt beside the test program.
		Assert.DoesNotContain(entries, e => e.Headline.Contains("TITLE") || e.Description.Contains("DESCRIPTION"));
		Assert.Equal("NO.SUCH.KEY", Language.Get("NO.SUCH.KEY"));
	}

	[Fact]
	public void TranslateSpriteTextTranslatesItsKey() {
		GameObject o = new GameObject("text");
		SpriteText text = o.AddComponent<SpriteText>();
		text.Text = "COLLECTING_DATA";
		o.AddComponent<TranslateSpriteTextBehaviour>();
		Engine.Load();
		Assert.Equal("Collecting data", text.Text);
	}

	[Fact]
	public void ParseJSONReadsNestedObjectsAndListsAsStrings() {
		Hashtable json = JSON.ParseJSON("{\"name\":\"hen\",\"mood\":{\"title\":\"Joy\"},\"eggs\":[\"a\",\"b\"],\"hens\":[{\"n\":\"1\"},{\"n\":\"2\"}],\"age\":12}");
		Assert.Equal("hen", json["name"]);
		Assert.Equal("Joy", ((Hashtable)json["mood"])["title"]);
		Assert.Equal(new ArrayList { "a", "b" }, (ArrayList)json["eggs"]);
		Assert.Equal(2, ((ArrayList)json["hens"]).Count);
		// Numbers come back as strings, so the number 12 is read as "12".
		Assert.Equal("12", json["age"]);
		Assert.Equal(5, json.Count);
	}

	[Fact]
	public void XMLNodeFindsByPath() {
		XMLNode hen = new XMLNode();
		hen["name"] = "Berta";
		XMLNodeList hens = new XMLNodeList();
		hens.Add(new XMLNode());
		hens.Add(hen);
		XMLNode root = new XMLNode();
		root["hen"] = hens;
		// A path is split at ">" and a number picks an item from a list. Here "hen>1>name" goes to
		// the second node of the hen list and then to its name.
		Assert.Equal("Berta", root.GetValue("hen>1>name"));
		Assert.Same(hen, root.GetNode("hen>1"));
		Assert.Same(hens, root.GetNodeList("hen"));
		Assert.Null(root.GetValue("rooster"));
	}

	[Fact]
	public void UnescapeXMLReplacesTheFiveEntitiesAmpLast() {
		// Replacing &amp; last turns "&amp;lt;" into the text "&lt;" and not "<". A null string
		// stays null.
		Assert.Equal("<a href=\"x\">'&lt;'</a>", "&lt;a href=&quot;x&quot;&gt;&apos;&amp;lt;&apos;&lt;/a&gt;".UnescapeXML());
		Assert.Null(((string)null).UnescapeXML());
	}

	/// <summary>
	/// The limits are 800, 480 and 320 pixels of Screen.width, and one pixel below 320 gives the
	/// standard size. The banner is printed during Engine.Load, with no frame run.
	/// </summary>
	[Theory]
	[InlineData(800, "BANNER_SIZE_728")]
	[InlineData(480, "BANNER_SIZE_468")]
	[InlineData(320, "BANNER_SIZE_320")]
	[InlineData(319, "BANNER_SIZE_STANDARD")]
	public void MdotMBehaviourPicksTheBannerByScreenWidth(int width, string size) {
		Screen.width = width;
		new GameObject("ads").AddComponent<MdotMBehaviour>()._bannerLocation = MdotMAdLocation.TOP;
		Engine.Load();
		Assert.Contains("MdotM banner " + size + " at TOP", _output.ToString());
	}

	[Fact]
	public void MdotMBehaviourShowsItsFallbacksOnAdErrors() {
		MdotMAndroid.serveErrors = true;
		MdotMBehaviour ads = new GameObject("ads").AddComponent<MdotMBehaviour>();
		GameObject bannerFallback = ads._enableObjectOnBannerAdErrorEvent = Hidden("banner fallback");
		GameObject interstitialFallback = ads._enableObjectOnInterstitionalAdError = Hidden("interstitial fallback");
		Engine.Load();
		// With serveErrors set, the banner request made during loading answers with its error
		// event, which turns the banner fallback on.
		Assert.True(bannerFallback.active);
		Assert.False(interstitialFallback.active);
		ads.ShowInterstitionalAd();
		// The interstitial request errs too, so only its fallback appears and no interstitial is
		// printed.
		Assert.True(interstitialFallback.active);
		Assert.DoesNotContain("MdotM interstitial shown", _output.ToString());
	}

	[Theory]
	[InlineData(800, "BANNER_SIZE_728")]
	[InlineData(600, "BANNER_SIZE_468")]
	[InlineData(400, "BANNER_SIZE_320")]
	public void MDotManagerPicksTheBannerByResolutionAndShowsTheInterstitial(int width, string size) {
		Resolution resolution = new Resolution();
		resolution.width = width;
		Screen.currentResolution = resolution;
		new GameObject("ads").AddComponent<MDotManager>();
		Engine.Load();
		// This frame runs Start. The banner and interstitial are checked only after it, unlike
		// MdotMBehaviour, which shows its banner at load.
		Engine.Frame();
		Assert.Contains("MdotM banner " + size + " at BOTTOM", _output.ToString());
		Assert.Contains("MdotM interstitial shown", _output.ToString());
	}

	[Fact]
	public void MoreAppsButtonOpensTheWallOnATouchThatBeginsOnIt() {
		GameObject o = new GameObject("more apps");
		GUITexture gui = o.AddComponent<GUITexture>();
		gui.pixelInset = new Rect(0.0f, 700.0f, 100.0f, 100.0f);
		gui.color = Color.white;
		o.AddComponent<AudioSource>();
		o.AddComponent<ButtonMoreAppWallHtmlScript>();
		Engine.Load();
		// (200, 400) lies outside the inset, which covers x 0 to 100 and y 700 to 800, so nothing
		// happens.
		Input.TouchDown(200.0f, 400.0f);
		Engine.Frame();
		Input.TouchUp();
		Engine.Frame();
		Assert.Equal(Color.white, gui.color);
		Assert.Equal("", _output.ToString());
		Input.TouchDown(50.0f, 750.0f);
		Engine.Frame();
		// After a touch that begins inside the inset, two frames give a black tint, the sound and
		// the app wall URL. The expected text ends its lines with \n, which matches only where
		// Environment.NewLine is \n.
		Engine.Frame();
		Assert.Equal(Color.black, gui.color);
		Assert.Equal("Sound more apps\nOpenURL http://ad.leadboltads.net/show_app_wall?section_id=123456789\n", _output.ToString());
		Input.TouchCancel();
		Engine.Frame();
		Assert.Equal(Color.white, gui.color);
	}

	[Fact]
	public void TimedObjectDestructorDestroysAfterItsTimeOut() {
		GameObject detaching = new GameObject("detaching");
		detaching.AddComponent<TimedObjectDestructor>().detachChildren = true;
		GameObject kept = new GameObject("kept");
		kept.transform.parent = detaching.transform;
		GameObject plain = new GameObject("plain");
		plain.AddComponent<TimedObjectDestructor>();
		GameObject gone = new GameObject("gone");
		gone.transform.parent = plain.transform;
		Engine.Load();
		// 0.8 seconds is 24 frames, and then 0.4 seconds adds 12 more. The default time-out falls
		// between these two checks, and removals take effect at the end of a frame.
		Engine.Run(0.8f);
		Assert.Equal(4, Engine.objects.Count);
		Engine.Run(0.4f);
		// The detaching destructor releases its child before it goes, so "kept" survives. The
		// plain one's child "gone" is removed along with its parent.
		Assert.Equal(new[] { kept }, Engine.objects);
	}

	[Fact]
	public void DisableOnAwakeHidesItsObject() {
		GameObject o = Hidden("fallback");
		Engine.Load();
		Assert.False(o.active);
	}

	[Fact]
	public void BarsAndGraphsMoveTheirObjects() {
		GameObject measure = new GameObject("measure");
		measure.transform.localScale = new Vector3(1.0f, 2.0f, 1.0f);
		measure.AddComponent<MeasureBar>();
		GameObject bar = new GameObject("bar");
		bar.AddComponent<MoveBarBehaviour>();
		GameObject graph = new GameObject("graph");
		ParticleSystem particles = graph.AddComponent<ParticleSystem>();
		graph.AddComponent<SinGraph>();
		GameObject floating = new GameObject("floating");
		floating.transform.position = new Vector3(0.0f, 3.0f, 0.0f);
		floating.AddComponent<SinYBehaviour>();
		Engine.Load();
		// The first frame runs Start. After it, 150 frames (5 seconds at 30 frames a second)
		// sample each object's moving value.
		Engine.Frame();
		HashSet<float> heights = new HashSet<float>(), bars = new HashSet<float>(), graphs = new HashSet<float>(), floats = new HashSet<float>();
		for (int i = 0; i < 150; i++) {
			Engine.Frame();
			heights.Add(measure.transform.localScale.y);
			bars.Add(bar.transform.position.y);
			graphs.Add(graph.transform.position.x);
			floats.Add(floating.transform.position.x);
			Assert.Equal(3.0f, floating.transform.position.y);
		}
		Assert.InRange(heights.Min(), 0.0f, 2.0f);
		Assert.InRange(heights.Max(), heights.Min() + 0.1f, 2.0f);
		Assert.InRange(bars.Min(), 0.0f, 10.5f);
		Assert.InRange(bars.Max(), bars.Min() + 1.0f, 10.5f);
		Assert.InRange(floats.Min(), -1.0f, 1.0f);
		Assert.InRange(floats.Max(), floats.Min() + 0.1f, 1.0f);
		Assert.True(graphs.Count > 100);
		Assert.InRange(graphs.Min(), -5.1f, -4.5f);
		// This means at least one particle per frame over the 151 frames.
		Assert.True(particles.particleCount >= 151);
	}

	[Fact]
	public void FacebookOpensTheFeedDialogForThePreparedPost() {
		FacebookBehaviour facebook = new GameObject("facebook").AddComponent<FacebookBehaviour>();
		facebook._appId = "123";
		facebook.PreparePost("<b>Joy</b>", "Happy & free", "https://store.example/app?id=1", "Scan", "http://img.example/joy.png");
		facebook.OnShare();
		// Every value is escaped with Uri.EscapeDataString: "<" becomes %3C, "&" %26 and a space
		// %20. The link is used both as link and as redirect_uri.
		Assert.Equal("OpenURL https://www.facebook.com/dialog/feed?app_id=123&link=https%3A%2F%2Fstore.example%2Fapp%3Fid%3D1"
			+ "&picture=http%3A%2F%2Fimg.example%2Fjoy.png&name=Scan&caption=%3Cb%3EJoy%3C%2Fb%3E&description=Happy%20%26%20free"
			+ "&redirect_uri=https%3A%2F%2Fstore.example%2Fapp%3Fid%3D1\n", _output.ToString());
	}
}
