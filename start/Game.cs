// The start: does Unity's part for the game's scripts and no more. It builds the three scenes' objects
// in code, runs the frames and takes a player's typed commands from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds the command loop and the three scene builders. Engine.Frame calls a builder after a
/// LoadScene and holds back Awake until the builder returns, so every field wired here is in place
/// before any script's Awake runs.
/// </summary>
public static class Game {

	/// <summary>
	/// Each frame stands for a tenth of a second before timeScale, and wait turns its seconds into
	/// frames of this length.
	/// </summary>
	const float Step = 0.1f;
	const string Usage = "usage: click <button> | key <KeyCode> | enter <tag> <name> | touch <name> | wait <seconds> | show";

	public static void Main () {
		Boot ();
		string line;
		// The loop ends when a script calls Application.Quit, which sets Engine.quit, or when
		// standard input runs out.
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Do (line);
		}
	}

	/// <summary>
	/// Registers the scenes and opens the main menu.
	/// </summary>
	public static void Boot () {
		SceneManager.builders["MainMenu"] = MainMenu;
		SceneManager.builders["CarSelection"] = CarSelection;
		SceneManager.builders["GamePlay"] = GamePlay;
		// Reset so that Main's loop does not end at once after an earlier Application.Quit in the
		// same process.
		Engine.quit = false;
		// LoadScene only marks MainMenu as pending; the Frame below builds it at that frame's end.
		SceneManager.LoadScene ("MainMenu");
		Frame ();
	}

	/// <summary>
	/// Carries out one command, then runs a frame; an unknown one, or one naming nothing in the scene,
	/// prints the usage and changes nothing.
	/// </summary>
	public static void Do (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// The first active object tagged Player, which only the GamePlay builder makes; elsewhere
		// it is null, so enter and touch fall through to the usage.
		GameObject taxi = Engine.objects.FirstOrDefault (o => o.tag == "Player" && o.activeInHierarchy);
		// Looked up only for two-word commands. A button found this way may be inactive; Press
		// then reaches no listener, yet the command still counts and a frame runs.
		Button button = words.Length == 2 ? Named<Button> (words[1]) : null;
		Collider other = words.Length == 2 ? Named<Collider> (words[1]) : null;
		KeyCode key;
		float seconds;
		if (words.Length == 2 && words[0] == "click" && button != null) {
			button.Press ();
		} else if (words.Length == 2 && words[0] == "key" && Enum.TryParse (words[1], out key)) {
			// The key stays held only through the frame run at the end of this method, so GetKey
			// is true in exactly one frame.
			Input.held.Add (key);
		} else if (words.Length == 3 && words[0] == "enter" && taxi != null) {
			// Makes a trigger point at the taxi's position, with the given tag and name.
			// bl_MiniMapItem's Awake runs at once here, because no scene is loading, and makes its
			// icon object.
			GameObject point = new GameObject (words[2]) { tag = words[1] };
			point.transform.position = taxi.transform.position;
			point.AddComponent<Collider> ().isTrigger = true;
			point.AddComponent<bl_MiniMapItem> ();
			// The point is a trigger, so the scripts on both the taxi and the point get
			// OnTriggerEnter with the other's collider.
			Engine.Touch (taxi.GetComponent<Collider> (), point.GetComponent<Collider> ());
		} else if (words.Length == 2 && words[0] == "touch" && taxi != null && other != null && other.gameObject.activeInHierarchy) {
			Engine.Touch (taxi.GetComponent<Collider> (), other);
		} else if (words.Length == 2 && words[0] == "wait" && float.TryParse (words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			// Together with the frame below, this runs round(seconds / Step) frames, and always at
			// least one. For example, wait 2.5 runs 24 frames here plus 1 = 25 frames, which is
			// 2.5 s before timeScale; wait 0 runs only the final frame.
			for (int i = 1; i < Math.Round (seconds / Step); i++) {
				Frame ();
			}
		} else if (words.Length == 1 && words[0] == "show") {
			Show ();
		} else {
			// Returning here skips the frame, so a bad command leaves time and held keys as they
			// were.
			Console.WriteLine (Usage);
			return;
		}
		// Every accepted command advances time. Clearing the keys afterwards keeps a key from
		// staying down into later commands.
		Frame ();
		Input.held.Clear ();
	}

	/// <summary>
	/// A frame, and one more after a scene load so that the new scene's Start has run.
	/// </summary>
	static void Frame () {
		// True means the frame built a new scene whose scripts have only been awoken. The second
		// frame gives them Start and a first Update before the next command inspects them.
		if (Engine.Frame (Step)) {
			Engine.Frame (Step);
		}
	}

	/// <summary>
	/// The scene's component of that object name, an active one first.
	/// </summary>
	static T Named<T> (string name) {
		// Inactive matches sort after active ones, because false orders before true. With no match
		// the result is default(T), which is null for the component types used here.
		return Engine.objects.Where (o => o.name == name && o.GetComponent<T> () != null).OrderBy (o => !o.activeInHierarchy).Select (o => o.GetComponent<T> ()).FirstOrDefault ();
	}

	static void Show () {
		Console.WriteLine ("scene " + SceneManager.GetActiveScene ().name + ", timeScale " + Time.timeScale);
		// Each root object starts a depth-first walk, and each child is printed two spaces deeper
		// than its parent.
		foreach (GameObject o in Engine.objects.Where (o => o.transform.parent == null).ToList ()) {
			Show (o, "  ");
		}
		// Prints every public int property of Preferences by reflection, as name and value.
		Console.WriteLine ("prefs " + string.Join (", ", typeof (Preferences).GetProperties ().Where (p => p.PropertyType == typeof (int)).Select (p => p.Name + " " + p.GetValue (Preferences.Instance))));
	}

	static void Show (GameObject o, string indent) {
		// An inactive object is left out together with all its children, so the listing holds only
		// active objects.
		if (!o.activeInHierarchy) {
			return;
		}
		Button button = o.GetComponent<Button> ();
		Image image = o.GetComponent<Image> ();
		Text text = o.GetComponent<Text> ();
		Slider slider = o.GetComponent<Slider> ();
		string line = indent + o.name;
		if (button != null && !button.enabled) {
			line += " [disabled]";
		}
		// An image counts as shown only when it is enabled and its alpha is above zero, so the
		// Fader's clear image stays out of the listing. The sprite's name is printed when a sprite
		// is set, otherwise the colour.
		if (image != null && image.enabled && image.color.a > 0) {
			line += " [shown " + (image.sprite != null ? image.sprite.name : image.color.ToString ()) + "]";
		}
		if (text != null) {
			line += " \"" + text.text + "\" " + text.color;
		}
		if (slider != null) {
			line += " " + slider.value;
		}
		// Objects at the origin print no position; Equals compares the struct field by field.
		if (!o.transform.position.Equals (new Vector3 ())) {
			line += " at " + o.transform.position;
		}
		Console.WriteLine (line);
		foreach (Transform child in o.transform) {
			Show (child.gameObject, indent + "  ");
		}
	}

	static GameObject Make (string name, GameObject parent = null, bool active = true) {
		GameObject o = new GameObject (name);
		// While a scene is being built, SetActive runs no Awake; Engine awakens all the builder's
		// objects together after the builder returns.
		o.transform.parent = parent == null ? null : parent.transform;
		o.SetActive (active);
		return o;
	}

	static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component, new () {
		return Make (name, parent, active).AddComponent<T> ();
	}

	/// <summary>
	/// A button whose listener calls the handler on target, as a scene's onClick does.
	/// </summary>
	static GameObject AddButton (string name, GameObject parent, Component target, string handler, params object[] args) {
		Button button = Add<Button> (name, parent);
		// The handler is looked up by name only when the button is pressed. A misspelt name does
		// nothing, an exception in the handler is logged rather than thrown, and args become the
		// handler's parameters.
		button.onClick.AddListener (() => Engine.Call (target, handler, args));
		return button.gameObject;
	}

	/// <summary>
	/// A button for each handler, named after it.
	/// </summary>
	static void Buttons (GameObject parent, Component target, params string[] handlers) {
		foreach (string handler in handlers) {
			AddButton (handler, parent, target, handler);
		}
	}

	static void MainMenu () {
		// The five panels are root objects, and each button is a child of its panel, so a button
		// can be pressed only while its panel is active.
		MainMenuUI ui = Add<MainMenuUI> ("MainMenuUI");
		ui.mainMenu = Make ("mainMenu");
		ui.levelSelection = Make ("levelSelection");
		ui.exitDial = Make ("exitDial");
		ui.rateUsDial = Make ("rateUsDial");
		ui.HelpScreen = Make ("HelpScreen");
		Buttons (ui.mainMenu, ui, "Play", "Help", "Exit", "MoreFun", "RateUs", "RemoveAds", "Restore");
		Buttons (ui.levelSelection, ui, "CloseLevelSelection");
		Buttons (ui.exitDial, ui, "NoExit", "YesExit");
		Buttons (ui.rateUsDial, ui, "RateUsNow", "RateUsLater", "RateUsNO");
		Buttons (ui.HelpScreen, ui, "CloseHelp");
		LevelSelection levels = ui.levelSelection.AddComponent<LevelSelection> ();
		levels.lockSprite = new Sprite { name = "lock" };
		for (int i = 1; i <= 6; i++) {
			// Each level button passes its number, 1 to 6, to LevelsCommon and gets a Lock image
			// child that starts disabled.
			GameObject level = AddButton ("Level" + i, ui.levelSelection, levels, "LevelsCommon", i);
			levels.selectionButtons.Add (level.GetComponent<Button> ());
			Add<Image> ("Lock", level).enabled = false;
		}
	}

	static void CarSelection () {
		PlayerSelection selection = Add<PlayerSelection> ("PlayerSelection");
		GameObject ui = selection.gameObject;
		ui.AddComponent<Canvas> ();
		selection.pleaseWait = Make ("pleaseWait", ui);
		selection.speedSlider = Add<Slider> ("speedSlider", ui);
		selection.handlingSlider = Add<Slider> ("handlingSlider", ui);
		selection.accelerationSlider = Add<Slider> ("accelerationSlider", ui);
		selection.brakingSlider = Add<Slider> ("brakingSlider", ui);
		// The three taxi models are root objects, outside the canvas object.
		selection.player1 = Make ("player1");
		selection.player2 = Make ("player2");
		selection.player3 = Make ("player3");
		selection.NextPlayButton = AddButton ("NextGamePlay", ui, selection, "NextGamePlay");
		selection.UnLockButton = AddButton ("UnLock", ui, selection, "UnLock");
		selection.coinsText = Add<Text> ("coinsText", ui);
		selection.LockUnlockText = Add<Text> ("LockUnlockText", ui);
		selection.Lock2 = Make ("Lock2", ui);
		selection.Lock3 = Make ("Lock3", ui);
		Buttons (ui, selection, "NextArrow", "PrevArrow", "BackMainMenu");
	}

	static void GamePlay () {
		LevelManager levels = Add<LevelManager> ("LevelManager");
		PlayerActivation activation = Add<PlayerActivation> ("PlayerActivation");
		GameObject[] taxis = new GameObject[3];
		// Three Player-tagged taxis, each with a Rigidbody, a Collider and a PlayerTask, go in the
		// same order to PlayerActivation's three fields and to LevelManager's player transforms.
		for (int i = 0; i < 3; i++) {
			taxis[i] = Make ("Taxi" + (i + 1));
			taxis[i].tag = "Player";
			taxis[i].AddComponent<Rigidbody> ();
			taxis[i].AddComponent<Collider> ();
			taxis[i].AddComponent<PlayerTask> ();
		}
		activation.Player1 = taxis[0];
		activation.Player2 = taxis[1];
		activation.Player3 = taxis[2];
		levels.player = taxis.Select (t => t.transform).ToArray ();
		levels.storyBoard = new GameObject[6];
		levels.playerSpown = new Transform[6];
		// Index i serves level i + 1. The Level and Story objects start inactive, and spawn i
		// stands at x = 100 * (i + 1), so Spawn1 is at 100 and Spawn6 at 600.
		for (int i = 0; i < 6; i++) {
			levels.Levels.Add (Make ("Level" + (i + 1), null, false));
			levels.storyBoard[i] = Make ("Story" + (i + 1), null, false);
			Buttons (levels.storyBoard[i], levels, "closeObjective");
			levels.playerSpown[i] = Make ("Spawn" + (i + 1)).transform;
			levels.playerSpown[i].position = new Vector3 (100 * (i + 1), 0, 0);
		}
		Make ("RCCMainCamera").AddComponent<RCCCarCamera> ();
		Make ("MiniMap").AddComponent<bl_MiniMap> ();
		for (int i = 1; i <= 3; i++) {
			PapulationControll passenger = Add<PapulationControll> ("Passenger" + i);
			// Passengers stand at x = 10, 20 and 30.
			passenger.transform.position = new Vector3 (10 * i, 0, 0);
			passenger.gameObject.AddComponent<CapsuleCollider> ();
			passenger.gameObject.AddComponent<Animation> ();
		}
		GameLogic logic = Add<GameLogic> ("GameLogic");
		logic.levelCompletePanel = Make ("LevelComplete", logic.gameObject, false);
		logic.gameOverPanel = Make ("GameOver", logic.gameObject, false);
		logic.generalText = Add<Text> ("GeneralText", logic.gameObject, false);
		// TutorialComplete is a child of Level1, which starts inactive, so it can be pressed only
		// once level 1's object is made active.
		Buttons (levels.Levels[0], logic, "TutorialComplete");
		Fader fader = Add<Fader> ("Fader");
		fader.image = fader.gameObject.AddComponent<Image> ();
		// Black with zero alpha, so the fader starts clear.
		fader.image.color = new Color (0, 0, 0, 0);
		// Root buttons with no panel, pressable at any time while this scene is loaded.
		Buttons (null, levels, "showStory", "EngineStart");
		Buttons (null, activation, "ReleaseSpeed");
	}
}
