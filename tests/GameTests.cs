// One short test a job of shared/JOBS.md, through the host, then the rules those jobs rest on.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-ins' state is static.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	readonly Host host = new Host ();

	/// <summary>Runs typed lines and returns what they print, a line each.</summary>
	string[] Play (params string[] lines) {
		StringWriter output = new StringWriter ();
		// Only what these lines print is returned; Debug.Log output on standard error is
		// discarded.
		Console.SetOut (output);
		Console.SetError (TextWriter.Null);
		foreach (string line in lines)
			host.Run (line);
		return output.ToString ().Split (Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
	}

	string[] Level (params string[] lines) {
		// Loads level "1" directly, without the energy cost of the menu path.
		host.Load ("1");
		return Play (lines);
	}

	[Fact]
	public void StartTakesTwoEnergyOrOpensTheEnergyPanel () {
		// On a fresh install energy is 0, so start leaves the game at Menu with enerjiyukle
		// showing; with 3 it moves to LevelSelect and leaves 1.
		Assert.Equal (new[] { "play click", "menukontrol audio on", "enerjiyukle", "ads" }, Play ("tap start", "look"));
		Assert.Equal ("Menu", Application.loadedLevelName);

		PlayerPrefs.SetInt ("enerji", 3);
		Assert.Equal ("play click", Play ("tap start").Single ());
		Assert.Equal ("LevelSelect", Application.loadedLevelName);
		Assert.Equal (1, PlayerPrefs.GetInt ("enerji"));
	}

	[Fact]
	public void WinPanelShowsAboveFiveUntilClosed () {
		PlayerPrefs.SetInt ("kazanma", 10);
		host.Load ("Menu");
		Assert.Contains ("kazanmagorunum", Play ("look"));
		Assert.DoesNotContain ("kazanmagorunum", Play ("tap kazanmakapatbuton", "look"));
		Assert.Equal (0, PlayerPrefs.GetInt ("kazanma"));
	}

	[Fact]
	public void LinksOpenTheirUrls () {
		string[] shown = Play ("tap moregame", "tap facebook");
		Assert.Contains ("open market://search?q=pub:FenviRen", shown);
		Assert.Contains ("open https://www.facebook.com/FenviRen/", shown);
	}

	[Fact]
	public void LevelSelectLocksLevelsAndLoadsTheOpenOnes () {
		// Opening level 2 hides its cover k2, while k3 still lies over level3.
		PlayerPrefs.SetInt ("level2", 1);
		host.Load ("LevelSelect");
		string[] shown = Play ("look");
		Assert.Contains ("k3", shown);
		Assert.DoesNotContain ("k2", shown);

		Assert.Equal ("k3 lies over level3", Play ("tap level3").Single ());
		Assert.Equal ("LevelSelect", Application.loadedLevelName);
		Assert.Equal ("play click", Play ("tap level2").Single ());
		Assert.Equal ("2", Application.loadedLevelName);
	}

	[Fact]
	public void FlightPushesBurnsFuelAndCountsDown () {
		// Holding W for 25 frames gives a velocity of 2.5, which is 0.1 a frame. Fuel falls from
		// 100 to 97.5, also 0.1 a frame.
		string[] shown = Level ("hold W", "wait 0.5", "look");
		Rigidbody2D body = GameObject.FindWithTag ("Player").GetComponent<Rigidbody2D> ();
		Assert.Equal (2.5, body.velocity.y, 0.01);
		Assert.Contains ("flame", shown);
		Assert.Contains ("jetpackAudio audio on", shown);
		Assert.Contains ("benzingostergesi 97.5", shown);
		Assert.Contains ("fill " + Color.green, shown);
		Assert.Contains ("zamantext 59", shown);
		Assert.Contains ("paratext 0", shown);

		shown = Play ("let W", "wait 0.02", "look");
		Assert.Contains ("flame scale 0", shown);
		Assert.Contains ("jetpackAudio", shown);

		// S for 10 frames takes y from 2.5 to 1.5, and D for 25 frames gives x 1. A for 50 frames
		// then takes x from 1 to -1.
		Play ("hold S", "wait 0.2", "let S", "hold D", "wait 0.5");
		Assert.Equal (1.5, body.velocity.y, 0.01);
		Assert.Equal (1, body.velocity.x, 0.01);
		Play ("let D", "hold A", "wait 1");
		Assert.Equal (-1, body.velocity.x, 0.01);
	}

	/// <summary>
	/// gone names an object that must vanish with the loss. At 0.1 fuel a frame, 100 fuel lasts
	/// 1000 frames, or 20 s, so holding W for 21 s runs it dry.
	/// </summary>
	[Theory]
	[InlineData (null, "wait 61")]
	[InlineData (null, "hold W", "wait 21")]
	[InlineData (null, "hold W", "wait 0.2", "touch Dusman 0.1")]
	[InlineData (null, "touch Asit 0.1")]
	[InlineData ("Varil", "touch Varil 0.1")]
	[InlineData ("Robot", "touch Robot 0.1")]
	public void EachLossShowsFailTwoSecondsLater (string gone, params string[] loss) {
		string[] shown = Level (loss.Append ("look").ToArray ());
		Assert.Contains ("kirikcam", shown);
		// Assert.DoesNotContain compares whole lines, so "kirikcam" does not count as "cam".
		Assert.DoesNotContain ("cam", shown);
		Assert.Contains ("menu", shown);
		if (gone != null)
			Assert.DoesNotContain (gone, shown);

		// 2.1 s rather than 2 leaves a margin past the 2 s delay.
		shown = Play ("wait 2.1", "look");
		Assert.Contains ("menu Fail", shown);
		Assert.DoesNotContain ("controlcanvas", shown);
	}

	[Fact]
	public void SlowDusmanContactIsHarmless () {
		// W for 0.1 s gives a speed of 0.5, half the 1.0 reached in the fatal 0.2 s case, so the
		// harmful speed lies above 0.5.
		string[] shown = Level ("hold W", "wait 0.1", "touch Dusman 0.1", "wait 2", "look");
		Assert.Contains ("cam", shown);
		Assert.Contains ("menu", shown);
	}

	[Fact]
	public void GaugeIsGreenAbove65YellowTo30AndRedBelow () {
		host.Load ("1");
		foreach (var (fuel, colour) in new[] { (65.1f, Color.green), (65f, Color.yellow), (30.1f, Color.yellow), (30f, Color.red) }) {
			GameObject.FindWithTag ("Player").GetComponent<gemikontrol> ().benzingostergesi.value = fuel;
			// Each value is set directly, then one frame lets the script recolour the fill.
			Assert.Contains ("fill " + colour, Play ("wait 0.02", "look"));
		}
	}

	[Fact]
	public void RefuelFillsAndHoldsTheCountdown () {
		// W for 3.5 s leaves the countdown at 56.5, shown as 56; it stays there for the 3 s refuel
		// and reaches 55 one second later.
		string[] shown = Level ("hold W", "wait 3.5", "let W", "touch BenzinAl 3", "look");
		Assert.Contains ("benzingostergesi 100", shown);
		Assert.Contains ("zamantext 56", shown);
		Assert.Contains ("benzin", shown);
		Assert.Contains ("zamantext 55", Play ("wait 1", "look"));
	}

	[Fact]
	public void PickupTakesTheRobotAfterTwoSecondsAtRest () {
		// 3 s of contact is 150 frames, past the 2 s rest needed for a pickup.
		string[] shown = Level ("touch robot1 3", "look");
		Assert.DoesNotContain ("robot1", shown);
		Assert.Contains ("park1", shown);
		Assert.True (gemikontrol.yolcu);
	}

	[Fact]
	public void LeavingThePadEarlyCancelsThePickup () {
		string[] shown = Level ("touch robot1 1", "wait 2", "look");
		Assert.Contains ("robot1", shown);
		Assert.DoesNotContain ("park1", shown);

		// Only a rest's own 2 s count, not calls that an earlier rest queued; a cancelled robot can still be taken.
		Assert.Contains ("robot1", Play ("touch robot1 1.5", "wait 0.6", "touch robot1 1", "look"));
		// After the wait, a full 3 s rest takes the robot.
		Assert.DoesNotContain ("robot1", Play ("wait 2", "touch robot1 3", "look"));
	}

	[Fact]
	public void DeliveryPaysAndBringsTheNextRobot () {
		// One delivery pays 50, raises the count to 1 and hides park1.
		string[] shown = Level ("touch robot1 3", "touch park1 0.1", "wait 2.1", "look");
		Assert.Contains ("paratext 50", shown);
		Assert.Contains ("robot2", shown);
		Assert.Contains ("kactanetext 1", shown);
		Assert.DoesNotContain ("park1", shown);
	}

	[Fact]
	public void DeliveringTheLastRobotWins () {
		string[] shown = Level ("hold W", "wait 1", "let W", "touch BenzinAl 1",
			"touch robot1 3", "touch park1 0.1", "wait 2.1", "touch robot2 3", "touch park2 0.1", "wait 2.1", "look");
		Assert.Contains ("menu Win", shown);
		Assert.Contains ("levelup audio on", shown);
		// Energy, win count and the unlock of level 2 are read straight from PlayerPrefs after the
		// win.
		Assert.Equal (2, PlayerPrefs.GetInt ("enerji"));
		Assert.Equal (10, PlayerPrefs.GetInt ("kazanma"));
		Assert.Equal (1, PlayerPrefs.GetInt ("level2"));
	}

	[Fact]
	public void ReplayCostsTwoEnergyOrGoesToMenu () {
		PlayerPrefs.SetInt ("enerji", 3);
		Level ("tap replay");
		Assert.Equal ("1", Application.loadedLevelName);
		Assert.Equal (1, PlayerPrefs.GetInt ("enerji"));
		Play ("tap replay");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void BackToMenuShowsOneAd () {
		string[] shown = Level ("tap menugonder", "wait 1");
		Assert.Equal ("Menu", Application.loadedLevelName);
		Assert.Equal ("interstitial shows", shown.Single ());
	}

	[Fact]
	public void EveryFifthReplayShowsAnAd () {
		PlayerPrefs.SetInt ("enerji", 10);
		// An energy of 10 covers five replays at 2 each; the first four print nothing and the
		// fifth shows the ad.
		Assert.Empty (Level ("tap replay", "wait 0.1", "tap replay", "wait 0.1", "tap replay", "wait 0.1", "tap replay", "wait 0.1"));
		Assert.Equal ("interstitial shows", Play ("tap replay", "wait 1").Single ());
		Assert.Equal ("1", Application.loadedLevelName);
	}

	[Fact]
	public void SpinnersTurnTwentyDegreesASecondEachWay () {
		string[] shown = Level ("wait 1", "look");
		// 50 frames give -20 degrees for rotation and +20 for rotationters.
		Assert.Contains ("rotation turned -20", shown);
		Assert.Contains ("rotationters turned 20", shown);
	}
}
