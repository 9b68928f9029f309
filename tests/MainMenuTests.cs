/*
 * Tests the main menu scene: its opening state and ads, the visit count behind the rating dialog,
 * and the exit, help, rating, more-games and remove-ads buttons. Each test starts from the
 * harness's fresh boot. Game.Boot is called again where a test needs the menu reopened with
 * changed preferences.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : Play {

	[Fact]
	public void MenuOpensOnTheMainMenuWithAdsAndCountsTheVisit () {
		Assert.True (Shown ("mainMenu"));
		Assert.False (Shown ("levelSelection") || Shown ("exitDial") || Shown ("rateUsDial") || Shown ("HelpScreen"));
		Assert.True (ConsoliAds.Instance.bannerShown);
		Assert.Contains ("interstitial shown (0)", output.ToString ());
		Assert.Equal (1, Prefs.RateUs);
		// Boot is seen to undo a paused time scale and paused audio, and to count one more visit.
		Time.timeScale = 0;
		AudioListener.pause = true;
		Game.Boot ();
		Assert.Equal (1f, Time.timeScale);
		Assert.False (AudioListener.pause);
		Assert.Equal (2, Prefs.RateUs);
	}

	[Theory]
	[InlineData (0, 0, false)]
	[InlineData (7, 1, true)]
	[InlineData (8, 1, false)]
	[InlineData (8, 0, true)]
	public void RateUsDialogFollowsTheVisitsAndTheRating (int visits, int rated, bool shown) {
		// With the counts seeded before Boot, 0 unrated visits and 8 visits with isRate 1 hide the
		// dialog. 7 visits with isRate 1 and 8 unrated visits show it.
		Prefs.RateUs = visits;
		Prefs.isRate = rated;
		Game.Boot ();
		Assert.Equal (shown, Shown ("rateUsDial"));
	}

	[Fact]
	public void EscapeOrExitOpensTheExitDialogAndYesQuits () {
		Do ("key Escape");
		Assert.True (Shown ("exitDial"));
		Do ("click NoExit");
		Assert.False (Shown ("exitDial"));
		Do ("click Exit", "click YesExit");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void PlayOpensLevelSelectionAndCloseGoesBack () {
		Do ("click Play");
		Assert.True (Shown ("levelSelection") && !Shown ("mainMenu"));
		Assert.Contains ("interstitial shown (1)", output.ToString ());
		// The flag is set by hand so the test can see that closing level selection clears it.
		GameManager.Instance.isBackLevelSelection = true;
		Do ("click CloseLevelSelection");
		Assert.True (Shown ("mainMenu") && !Shown ("levelSelection"));
		Assert.False (GameManager.Instance.isBackLevelSelection);
	}

	[Fact]
	public void HelpShowsAndHidesTheHelpScreen () {
		Do ("click Help");
		Assert.True (Shown ("HelpScreen"));
		Do ("click CloseHelp");
		Assert.False (Shown ("HelpScreen"));
	}

	[Fact]
	public void RatingAsksForAReviewOrMailsSupport () {
		Do ("click RateUs");
		Assert.Equal (1, Prefs.isRate);
		Assert.Contains ("store review asked", output.ToString ());
		// With the rating cleared and the menu rebooted, the no-path buttons send a support mail,
		// set isRate again and close the dialog.
		Prefs.isRate = 0;
		Game.Boot ();
		Do ("click RateUsNO", "click RateUsNow", "click RateUsLater");
		Assert.Contains ("OpenURL: mailto:support@example.com?subject=Feeback%3ATaxi%20Game%7CV1.0%7CAndroid&body=", output.ToString ());
		Assert.Equal (1, Prefs.isRate);
		Assert.False (Shown ("rateUsDial"));
	}

	[Fact]
	public void MoreFunOpensTheMoreGamesAddress () {
		Do ("click MoreFun");
		Assert.Contains ("OpenURL: https://example.com/more-games", output.ToString ());
	}

	[Fact]
	public void RemoveAdsAndRestoreTakeEffectOnlyWhenPaid () {
		// Without a purchase, the Restore click only logs that the item is unpaid.
		Do ("click RemoveAds", "click Restore");
		Assert.Contains ("Store: restore remove_ads: unpaid", output.ToString ());
		Assert.Equal (0, Prefs.RemoveAds);
		Store.SetBought ("remove_ads", true);
		Do ("click Restore");
		Assert.Equal (1, Prefs.RemoveAds);
		Prefs.RemoveAds = 0;
		Do ("click RemoveAds");
		Assert.Equal (1, Prefs.RemoveAds);
		Assert.False (ConsoliAds.Instance.bannerShown);
		// Output is cleared so the checks below see only what the reboot and Play print.
		output.GetStringBuilder ().Clear ();
		Game.Boot ();
		Do ("click Play");
		Assert.False (ConsoliAds.Instance.bannerShown);
		Assert.DoesNotContain ("interstitial", output.ToString ());
	}

	[Fact]
	public void LockedLevelsShowTheLockAndTakeNoPress () {
		Prefs.LevelUnlock = 2;
		Do ("click Play", "click Level3");
		// With LevelUnlock at 2, Level3 shows the lock sprite and its click keeps the main menu
		// scene. Level2 has no lock and opens car selection.
		Image locked = GameObject.Find ("Level3").transform.FindChild ("Lock").GetComponent<Image> ();
		Assert.True (locked.enabled && locked.sprite.name == "lock");
		Assert.False (GameObject.Find ("Level2").transform.FindChild ("Lock").GetComponent<Image> ().enabled);
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
		Do ("click Level2");
		Assert.Equal (2, Prefs.Level);
		Assert.Equal ("CarSelection", SceneManager.GetActiveScene ().name);
	}
}
