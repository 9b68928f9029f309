using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test plays from a fresh start: cleared preferences in a file of its own, a clean GameManager,
/// ads and store as new, the main menu open; what the game prints is kept in output.
/// </summary>
public abstract class Play {

	protected readonly StringWriter output = new StringWriter ();

	protected Play () {
		PlayerPrefs.path = Path.GetTempFileName ();
		Preferences.Instance.Reset ();
		typeof (GameManager).GetField ("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
		Store.SetBought ("remove_ads", false);
		Console.SetOut (output);
		Game.Boot ();
	}

	protected static Preferences Prefs { get { return Preferences.Instance; } }

	protected static void Do (params string[] commands) {
		Array.ForEach (commands, Game.Do);
	}

	protected static bool Shown (string name) {
		return GameObject.Find (name) != null;
	}

	protected static T Get<T> (string name) {
		return GameObject.Find (name).GetComponent<T> ();
	}

	/// <summary>
	/// From the main menu through level and taxi selection into the level, its story closed.
	/// </summary>
	protected static void Drive (int level) {
		Prefs.LevelUnlock = level;
		Do ("click Play", "click Level" + level, "click NextGamePlay", "click closeObjective");
	}
}
