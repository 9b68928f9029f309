/*
 * Drives the car selection scene with the typed commands the start understands, beginning with the
 * main menu's Play and Level1 buttons. It then checks what is shown, the slider values, the coins
 * text and the stored preferences. Coins and unlock flags are set through Prefs before the clicks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class CarSelectionTests : Play {

	[Fact]
	public void ArrowsMoveBetweenTaxisAndShowTheirLocks () {
		Prefs.Score = 1234;
		Do ("click Play");
		// Cleared after Play, so the interstitial checked below, with scene index 1, comes from
		// the later clicks.
		output.GetStringBuilder ().Clear ();
		Do ("click Level1", "click PrevArrow");
		Assert.Contains ("interstitial shown (1)", output.ToString ());
		Assert.True (Shown ("player1") && Shown ("NextGamePlay") && !Shown ("UnLock") && !Shown ("LockUnlockText"));
		Assert.Equal (0.7f, Get<Slider> ("accelerationSlider").value);
		Assert.Equal ("1234", Get<Text> ("coinsText").text);
		Assert.Equal (1, Prefs.PlayerID);
		Do ("click NextArrow");
		Assert.True (Shown ("player2") && Shown ("UnLock") && Shown ("Lock2") && !Shown ("NextGamePlay"));
		Assert.Equal (0.85f, Get<Slider> ("accelerationSlider").value);
		// From taxi 2, two more NextArrow clicks still end on taxi 3, so the arrows stop at the
		// last taxi, as PrevArrow did at the first.
		Do ("click NextArrow", "click NextArrow");
		Assert.True (Shown ("player3") && Shown ("Lock3"));
		Assert.Equal (3, Prefs.PlayerID);
	}

	/// <summary>
	/// Taxi 2 costs 2000 coins and taxi 3 costs 5000. Exactly the price buys the taxi and leaves 0
	/// coins, while one coin less is refused and takes nothing.
	/// </summary>
	[Theory]
	[InlineData (1, 2000, true)]
	[InlineData (1, 1999, false)]
	[InlineData (2, 5000, true)]
	[InlineData (2, 4999, false)]
	public void UnlockBuysATaxiAtItsPrice (int arrows, int coins, bool bought) {
		Prefs.Score = coins;
		Do ("click Play", "click Level1");
		for (int i = 0; i < arrows; i++) {
			Do ("click NextArrow");
		}
		Do ("click UnLock", "wait 2.5");
		Assert.Equal (bought ? Color.green : Color.red, Get<Text> ("LockUnlockText").color);
		Assert.Equal (bought ? 0 : coins, Prefs.Score);
		Assert.Equal (bought ? 1 : 0, arrows == 1 ? Prefs.UnlockOne : Prefs.UnlockTwo);
		Assert.Equal (bought, Shown ("NextGamePlay"));
		// The result text is gone after half a second more.
		Do ("wait 0.5");
		Assert.False (Shown ("LockUnlockText"));
	}

	[Fact]
	public void NextGamePlayLoadsTheChosenTaxiAndBackReopensLevelSelection () {
		Do ("click Play", "click Level1", "click BackMainMenu");
		Assert.True (Shown ("levelSelection") && !Shown ("mainMenu"));
		// Taxi 3 is unlocked before the scene is entered again, so NextGamePlay is offered for it.
		Prefs.UnlockTwo = 1;
		Do ("click Level1", "click NextArrow", "click NextArrow", "click NextGamePlay");
		Assert.Equal ("GamePlay", SceneManager.GetActiveScene ().name);
		Assert.True (Shown ("Taxi3") && !Shown ("Taxi1"));
	}

	[Fact]
	public void StartDialogStartsTheActivityIndicator () {
		PlayerSelection.StartDialog ();
		Assert.Contains ("Activity indicator started: InversedLarge", output.ToString ());
	}
}
