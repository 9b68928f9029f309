/*
 * Checks that preferences persist between separate runs of the game, and that Reset returns them
 * to their defaults in the same file.
 */
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class ProgressTests : Play {

	/// <summary>
	/// Runs the start as a player does, with the preferences file given and these commands typed.
	/// </summary>
	static string Start (string prefs, string input) {
		ProcessStartInfo info = new ProcessStartInfo ("dotnet", typeof (Game).Assembly.Location) { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
		info.Environment["PLAYERPREFS"] = prefs;
		Process game = Process.Start (info);
		game.StandardInput.Write (input);
		game.StandardInput.Close ();
		// Error output is drained in the background so that a full pipe cannot stall the child
		// while standard output is read to its end.
		game.StandardError.ReadToEndAsync ();
		string output = game.StandardOutput.ReadToEnd ();
		game.WaitForExit ();
		return output;
	}

	[Fact]
	public void ProgressIsKeptAcrossStartsAndResetWipesIt () {
		string prefs = Path.GetTempFileName ();
		Start (prefs, "click RateUs\nclick Play\nclick Level1\nclick NextGamePlay\nclick closeObjective\nclick TutorialComplete\nenter Finish F\nwait 2\n");
		Assert.Contains ("prefs isRate 1, Level 1, CarrerMode 0, Score 1000, RateUs 2, LevelUnlock 2, PlayerID 1", Start (prefs, "show\n"));
		// Resetting here against the run's file lets the third run show the defaults.
		PlayerPrefs.path = prefs;
		Prefs.Reset ();
		Assert.Contains ("prefs isRate 0, Level 1, CarrerMode 0, Score 0, RateUs 1, LevelUnlock 1, PlayerID 1, UnlockOne 0, UnlockTwo 0, RemoveAds 0", Start (prefs, "show\n"));
	}
}
