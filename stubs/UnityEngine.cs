// Stand-in for the Unity engine: only the members the game's scripts call, with the engine's rules
// that they rest on (object lifetime, Awake/Start/Update order, coroutines in scaled time, scene
// loading, PlayerPrefs kept in a file). Engine is the host's side, through which the start runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object {
		public string name;

		/// <summary>
		/// Takes effect at the frame's end.
		/// </summary>
		public static void Destroy (Object obj) { Engine.doomed.Add (obj); }

		public static T FindObjectOfType<T> () where T : Object {
			return Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<T> ().FirstOrDefault ();
		}
	}

	/// <summary>
	/// Belongs to the loaded scene from its creation; active only while its parents are too.
	/// </summary>
	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this, name = name };
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public GameObject gameObject { get { return this; } }

		public void SetActive (bool value) {
			activeSelf = value;
			Engine.Awaken (this);
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this, name = name };
			components.Add (component);
			Engine.Awaken (this);
			return component;
		}

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		/// <summary>
		/// Runs the routine at once up to its first yield; the frames resume it from there.
		/// </summary>
		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			if (coroutine.Next ()) {
				Engine.routines.Add (coroutine);
			}
			return coroutine;
		}

		public void StopAllCoroutines () { Engine.routines.RemoveAll (c => c.owner == this); }

		public static void print (object message) { Debug.Log (message); }
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wait;

		internal bool Next () {
			if (!routine.MoveNext ()) {
				return false;
			}
			WaitForSeconds seconds = routine.Current as WaitForSeconds;
			wait = seconds == null ? 0 : seconds.seconds;
			return true;
		}
	}

	/// <summary>
	/// Counts scaled time, so it never ends while Time.timeScale is 0.
	/// </summary>
	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component, IEnumerable {
		public Vector3 position;
		public Quaternion rotation;
		Transform _parent;
		readonly List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return _parent; }
			set {
				if (_parent != null) {
					_parent.children.Remove (this);
				}
				_parent = value;
				if (value != null) {
					value.children.Add (this);
				}
			}
		}

		public Transform FindChild (string name) { return children.FirstOrDefault (c => c.name == name); }

		public void Translate (float x, float y, float z) { position = new Vector3 (position.x + x, position.y + y, position.z + z); }

		public IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion {
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color green { get { return new Color (0, 1, 0, 1); } }
		public static Color red { get { return new Color (1, 0, 0, 1); } }
		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public static class Mathf {
		public static float MoveTowards (float current, float target, float maxDelta) {
			return Math.Abs (target - current) <= maxDelta ? target : current + Math.Sign (target - current) * maxDelta;
		}
	}

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionZ = 8 }

	public class Rigidbody : Component {
		public RigidbodyConstraints constraints;
		public bool isKinematic;
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class CapsuleCollider : Collider {
	}

	public class Animation : Behaviour {
		public bool Play (string animation) { return true; }
	}

	public class Sprite : Object {
	}

	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

	public class Canvas : Behaviour {
		public RenderMode renderMode;
	}

	public static class Time {
		/// <summary>
		/// deltaTime is the frame's time times timeScale.
		/// </summary>
		public static float timeScale = 1, deltaTime;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input {
		/// <summary>
		/// The keys held down in this frame: the start sets them.
		/// </summary>
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode> ();
		public static bool GetKey (KeyCode key) { return held.Contains (key); }
	}

	public static class AudioListener {
		public static bool pause;
	}

	public static class Application {
		public static void OpenURL (string url) { Console.WriteLine ("OpenURL: " + url); }

		/// <summary>
		/// Ends the program's run.
		/// </summary>
		public static void Quit () {
			Console.WriteLine ("Quit");
			Engine.quit = true;
		}
	}

	/// <summary>
	/// The engine's log goes to standard error.
	/// </summary>
	public static class Debug {
		public static void Log (object message) { Console.Error.WriteLine (message); }
	}

	public enum AndroidActivityIndicatorStyle { InversedLarge = 1 }

	/// <summary>
	/// The device's activity indicator: it shows what it was asked.
	/// </summary>
	public static class Handheld {
		static AndroidActivityIndicatorStyle style;
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle value) { style = value; }
		public static void StartActivityIndicator () { Console.WriteLine ("Activity indicator started: " + style); }
	}

	public class WWW {
		/// <summary>
		/// .NET's URL encoding, spaces as "+".
		/// </summary>
		public static string EscapeURL (string s) { return WebUtility.UrlEncode (s); }
	}

	/// <summary>
	/// Keeps its values in the file at path (the PLAYERPREFS setting, playerprefs.txt by default),
	/// read back on the next start.
	/// </summary>
	public static class PlayerPrefs {
		static string _path = Environment.GetEnvironmentVariable ("PLAYERPREFS") ?? "playerprefs.txt";
		static Dictionary<string, int> values;

		public static string path {
			get { return _path; }
			set { _path = value; values = null; }
		}

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = File.Exists (_path) ? File.ReadAllLines (_path).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1])) : new Dictionary<string, int> ();
				}
				return values;
			}
		}

		public static int GetInt (string key, int defaultValue) {
			int value;
			return Values.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) { Values[key] = value; }
		public static void DeleteAll () { Values.Clear (); }
		public static void Save () { File.WriteAllLines (_path, Values.Select (p => p.Key + "=" + p.Value)); }
	}

	/// <summary>
	/// The host's side of the engine: the start registers the scenes' builders with SceneManager and
	/// runs the frames through Frame.
	/// </summary>
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Object> doomed = new List<Object> ();
		internal static readonly List<Coroutine> routines = new List<Coroutine> ();
		static bool loading;
		public static bool quit;

		/// <summary>
		/// One frame of dt seconds: Start before a component's first Update, then Update, LateUpdate,
		/// waiting coroutines, Destroy and a scene load. True when it loaded a scene.
		/// </summary>
		public static bool Frame (float dt) {
			Time.deltaTime = dt * Time.timeScale;
			List<MonoBehaviour> live = objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour m in live) {
				if (m.awoken && !m.started && m.isActiveAndEnabled) {
					m.started = true;
					Call (m, "Start");
				}
			}
			foreach (string method in new[] { "Update", "LateUpdate" }) {
				foreach (MonoBehaviour m in live) {
					if (m.started && m.isActiveAndEnabled) {
						Call (m, method);
					}
				}
			}
			foreach (Coroutine c in routines.ToList ()) {
				if (routines.Contains (c) && (c.wait -= Time.deltaTime) <= 0.0001f && !c.Next ()) {
					routines.Remove (c);
				}
			}
			foreach (GameObject g in doomed.OfType<GameObject> ()) {
				g.transform.parent = null;
				Remove (g);
			}
			doomed.Clear ();
			string scene = SceneManager.pending;
			if (scene == null) {
				return false;
			}
			SceneManager.pending = null;
			objects.Clear ();
			routines.Clear ();
			SceneManager.active = scene;
			loading = true;
			SceneManager.builders[scene] ();
			loading = false;
			foreach (GameObject g in objects.ToList ()) {
				Awaken (g);
			}
			return true;
		}

		static void Remove (GameObject g) {
			objects.Remove (g);
			foreach (Transform child in g.transform) {
				Remove (child.gameObject);
			}
		}

		/// <summary>
		/// Awake, once, on the components of an active object and its children, unless a scene is
		/// still being built.
		/// </summary>
		internal static void Awaken (GameObject g) {
			if (loading || !g.activeInHierarchy) {
				return;
			}
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour> ().Where (m => !m.awoken).ToList ()) {
				m.awoken = true;
				Call (m, "Awake");
			}
			foreach (Transform child in g.transform) {
				Awaken (child.gameObject);
			}
		}

		/// <summary>
		/// Two colliders touch: when either is a trigger, the scripts on each object get
		/// OnTriggerEnter with the other's collider.
		/// </summary>
		public static void Touch (Collider a, Collider b) {
			if (a.isTrigger || b.isTrigger) {
				Send (a.gameObject, b);
				Send (b.gameObject, a);
			}
		}

		static void Send (GameObject g, Collider other) {
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour> ().ToList ()) {
				Call (m, "OnTriggerEnter", other);
			}
		}

		/// <summary>
		/// Calls a script's method by name, private or public, as the engine does; an exception goes
		/// to the log and the frame goes on.
		/// </summary>
		public static void Call (Component target, string method, params object[] args) {
			MethodInfo m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				m?.Invoke (target, args);
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		/// <summary>
		/// What builds each scene's objects, by scene name: the start registers them.
		/// </summary>
		public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		internal static string pending, active;

		/// <summary>
		/// Swaps the scene at the frame's end.
		/// </summary>
		public static void LoadScene (string sceneName) { pending = sceneName; }

		public static Scene GetActiveScene () { return new Scene { name = active }; }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour {
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Image : Graphic {
		public Sprite sprite;
	}

	public class Text : Graphic {
		public string text = "";
	}

	public class Slider : Behaviour {
		public float value;
	}

	/// <summary>
	/// Carries the listeners that a scene wires to it; a press reaches them only while it is active
	/// and enabled.
	/// </summary>
	public class Button : Behaviour {
		public readonly ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public void Press () {
			if (isActiveAndEnabled) {
				onClick.Invoke ();
			}
		}

		public class ButtonClickedEvent {
			readonly List<Action> listeners = new List<Action> ();
			public void AddListener (Action call) { listeners.Add (call); }
			public void Invoke () { listeners.ForEach (l => l ()); }
		}
	}
}
