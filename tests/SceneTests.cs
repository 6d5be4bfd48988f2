/*
 * Drives the example scene through scripted commands (touch, wait, release, escape, return, share)
 * and checks what the UI, camera and console output show afterward. The constructor builds a fresh
 * scene for every test and captures console output in a StringWriter, so ad and share messages can
 * be asserted as text. Camera x marks the phase: 0 when idle, -20 once analysis starts, and -40 by
 * the time the result is shared.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The game as the example lays out its scene and feeds it commands.
/// </summary>
public class SceneTests {

	/// <summary>
	/// Receives everything written to Console; clearing its builder mid-test limits later asserts
	/// to output produced after that point.
	/// </summary>
	StringWriter _output = new StringWriter();
	MainBehaviour _main;

	/// <summary>
	/// The static ad flags are reset before loading because tests change them and static values
	/// outlive each test instance.
	/// </summary>
	public SceneTests() {
		Console.SetOut(_output);
		MdotMAndroid.serveErrors = false;
		VungleAndroid.noVideo = false;
		_main = Example.Load();
	}

	/// <summary>
	/// Commands run in order against the same scene, so successive waits add up.
	/// </summary>
	void Run(params string[] commands) {
		foreach (string command in commands)
			Example.Run(_main, command);
	}

	/// <summary>
	/// Idle means the idle text shows, the touch text is hidden, the first-phase animation index is
	/// 0 and the camera is back at x 0.
	/// </summary>
	void AssertIdle() {
		Assert.True(_main._idleText.gameObject.active);
		Assert.False(_main._touchText.gameObject.active);
		Assert.Equal(0, _main._phase1Hendl.playingAnim);
		Assert.Equal(0.0f, Camera.main.transform.position.x);
	}

	[Fact]
	public void AFullScanShowsOneEntrysResultAndSharesIt() {
		Run("touch 240 400", "wait 1");
		Assert.False(_main._idleText.gameObject.active);
		string collecting = _main._touchText.Text;
		Assert.StartsWith(Language.Get("COLLECTING_DATA"), collecting);
		Run("wait 0.5");
		Assert.NotEqual(collecting, _main._touchText.Text);
		Run("wait 3.5");
		Assert.StartsWith(Language.Get("ANALYZING.TEXT1"), _main._analyzeText.Text);
		Assert.Equal(-20.0f, Camera.main.transform.position.x);
		Run("release", "wait 2");
		Assert.StartsWith(Language.Get("ANALYZING.TEXT3"), _main._analyzeText.Text);
		Run("wait 7", "share");
		Assert.Equal(-40.0f, Camera.main.transform.position.x);
		// Picks the entry whose headline and description match the shown result, then checks its
		// color and animation against the scene.
		TextResources.Entry entry = PartsTests.Entries().Find(e => e.Headline == _main._resultTitle.Text && e.Description == _main._resultDescription.Text);
		Assert.Equal(entry.color, _main._resultBackground.Color);
		Assert.Equal((int)entry.anim, _main._phase3Hendl.playingAnim);
		// The share image name is the lowercase animation name, except that EKSTASE maps to
		// "freude".
		string image = entry.anim == HendlAnims.EKSTASE ? "freude" : entry.anim.ToString().ToLower();
		Assert.Contains("&picture=http%3A%2F%2Fmedia.example%2Fchickometer%2F" + image + ".png&", _output.ToString());
		Assert.Contains("&caption=" + Uri.EscapeDataString("<b>" + entry.Headline + "</b>") + "&", _output.ToString());
	}

	[Fact]
	public void ATouchLiftedEarlyGoesBackToIdle() {
		// Releasing after 1 second ends the scan early, and the later 5-second wait checks that
		// the scene stays idle.
		Run("touch 240 400", "wait 1", "release");
		AssertIdle();
		Assert.False(_main._bar1.active);
		Run("wait 5");
		AssertIdle();
	}

	[Fact]
	public void ATouchBesideTheFingerprintStartsNothing() {
		// A touch at 20,20, away from the 240,400 point used by the other tests, leaves the scene
		// idle even after 5 seconds.
		Run("touch 20 20", "wait 5");
		AssertIdle();
	}

	[Theory]
	[InlineData(false, "Vungle video shown", "MdotM interstitial shown")]
	[InlineData(true, "MdotM interstitial shown", "Vungle video shown")]
	public void EscapeInTheResultShowsAnAdAndGoesBackToIdle(bool noVideo, string shown, string notShown) {
		Run("touch 240 400", "wait 5", "release", "wait 7");
		// Set after the scan so that it only affects which ad the escape shows: true shows MdotM
		// instead of Vungle.
		VungleAndroid.noVideo = noVideo;
		_output.GetStringBuilder().Clear();
		Run("escape");
		Assert.Contains(shown, _output.ToString());
		Assert.DoesNotContain(notShown, _output.ToString());
		AssertIdle();
		Assert.False(Engine.quit);
	}

	[Fact]
	public void EscapeInTheAnalysisStopsItAndGoesBackToIdle() {
		Run("touch 240 400", "wait 5", "release", "escape", "wait 3");
		AssertIdle();
		Assert.False(_main._particleObjectAnalize.enableEmission);
		Assert.False(_main._particleObjectAnalyzePart2.enableEmission);
	}

	[Fact]
	public void EscapeInIdleQuits() {
		Run("escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ReturnRequestsAndShowsAnInterstitialAndGoesBackToIdle() {
		Run("touch 240 400", "wait 5", "release", "wait 7");
		_output.GetStringBuilder().Clear();
		Run("return");
		Assert.Contains("MdotM interstitial shown", _output.ToString());
		AssertIdle();
		Assert.Equal(Color.black, _main._resultBackground.Color);
		// A new touch after return restarts the scan, and at 4.4 seconds the camera is still
		// strictly between 0 and -20.
		Run("touch 240 400", "wait 4.4");
		Assert.InRange(Camera.main.transform.position.x, -19.0f, -1.0f);
	}
}
