// Stand-in of the Unity 4 engine, which is not rebuilt and cannot run here. It holds only the members
// that the game's scripts call, with the behaviour that the game needs, and the few that a host needs
// to drive it (Engine). No rendering and no physics solver.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Rotation is ignored here, unlike Unity, which gives it to the copy.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = Engine.Copy ((GameObject)original);
			copy.transform.position = position;
			return copy;
		}

		/// <summary>
		/// Only a GameObject can be destroyed here, since a component fails the cast, unlike Unity,
		/// which removes just that component; removal waits for the end of Engine.Frame, after
		/// OnGUI.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj != null) Engine.doomed.Add ((GameObject)obj);
		}

		/// <summary>
		/// A component fails the cast here, unlike Unity, which keeps that component's whole
		/// object.
		/// </summary>
		public static void DontDestroyOnLoad (Object obj) {
			((GameObject)obj).kept = true;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		internal bool destroyed, kept;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.scene.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only the flag changes here; Unity also sends OnEnable or OnDisable.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }

		/// <summary>
		/// Awake waits for the next Engine.Frame here, together with Start, whereas Unity calls
		/// Awake of a script on an active object during AddComponent.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag (string tag) {
			return Engine.scene.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }

		internal Component CopyTo (GameObject owner) {
			Component c = (Component)MemberwiseClone ();
			c.gameObject = owner;
			c.started = false;
			return c;
		}
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine (IEnumerator routine) { Engine.Run (this, routine); }

		public void StartCoroutine (string methodName) {
			MethodInfo m = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			StartCoroutine ((IEnumerator)m.Invoke (this, null));
		}
	}

	/// <summary>Children keep their offset from their parent when it moves (no rotation or scale).</summary>
	public class Transform : Component {
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 eulerAngles;

		public Transform parent {
			get { return parentT; }
			set {
				Vector3 world = position;
				if (parentT != null) parentT.children.Remove (this);
				parentT = value;
				if (value != null) value.children.Add (this);
				position = world;
			}
		}

		public Vector3 position {
			get { return parentT == null ? localPosition : parentT.position + localPosition; }
			set { localPosition = parentT == null ? value : value - parentT.position; }
		}

		public Transform GetChild (int index) { return children [index]; }

		public void Translate (float x, float y, float z) { position += new Vector3 (x, y, z); }
	}

	public class Renderer : Component { public Material material; }

	/// <summary>A box of the given size around its object, for Physics.Raycast.</summary>
	public class Collider : Component {
		public bool isTrigger;
		public Vector3 size = new Vector3 (1f, 1f, 1f);
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		/// <summary>
		/// Velocity changes at once by force × deltaTime, as for a mass of 1, with no gravity;
		/// Unity applies the force in its physics step.
		/// </summary>
		public void AddForce (float x, float y, float z) { velocity += new Vector3 (x, y, z) * Time.deltaTime; }
	}

	public class AudioSource : Component {
		public float volume = 1f;
		public bool isPlaying;
		public void Play () { isPlaying = true; }
	}

	public class Animator : Component {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) { bools [name] = value; }
		public bool GetBool (string name) { return bools.ContainsKey (name) && bools [name]; }
	}

	public class GUIText : Component {
		public string text = "";
		public int fontSize;
	}

	public class Camera : Component {
		public float orthographicSize = 5f;

		public static Camera main {
			get { GameObject o = GameObject.FindWithTag ("MainCamera"); return o == null ? null : o.GetComponent<Camera> (); }
		}

		/// <summary>Orthographic: a screen point maps to world x, y around the camera and points along +z.</summary>
		public Ray ScreenPointToRay (Vector3 point) {
			float unit = 2f * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Ray (new Vector3 (c.x + (point.x - Screen.width / 2f) * unit, c.y + (point.y - Screen.height / 2f) * unit, c.z));
		}
	}

	public class Material : Object { }
	public class Texture : Object { }

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float f) { return new Vector3 (a.x * f, a.y * f, a.z * f); }
		public override string ToString () { return string.Format ("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Quaternion { public static Quaternion identity = new Quaternion (); }

	/// <summary>Always along +z, as from the orthographic camera.</summary>
	public struct Ray {
		public Vector3 origin;
		public Ray (Vector3 origin) { this.origin = origin; }
	}

	public struct RaycastHit {
		public Vector3 point;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics {
		/// <summary>The nearest active collider ahead of the ray whose box holds the ray's x and y.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hit) {
			hit = new RaycastHit ();
			foreach (GameObject o in Engine.scene) {
				Collider c = o.collider;
				Vector3 p = o.transform.position;
				if (c == null || !o.activeInHierarchy || p.z < ray.origin.z || Math.Abs (ray.origin.x - p.x) > c.size.x / 2f || Math.Abs (ray.origin.y - p.y) > c.size.y / 2f) continue;
				if (hit.collider == null || p.z < hit.point.z) {
					hit.collider = c;
					hit.point = new Vector3 (ray.origin.x, ray.origin.y, p.z);
				}
			}
			return hit.collider != null;
		}
	}

	public class Collision { public GameObject gameObject; }

	public static class Mathf {
		public static int RoundToInt (float f) { return (int)Math.Round (f); }
		public static int Abs (int value) { return Math.Abs (value); }
	}

	public static class Random {
		static readonly System.Random source = new System.Random ();
		/// <summary>The upper bound is excluded.</summary>
		public static int Range (int min, int max) { return source.Next (min, max); }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector3 position;
		public TouchPhase phase;
	}

	/// <summary>Set by the host: a click, keys down or held, and touches last one frame unless held.</summary>
	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static bool mouseDown;
		public static readonly HashSet<string> keysDown = new HashSet<string> (), keysHeld = new HashSet<string> ();

		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key.ToString ().ToLower ()); }
		/// <summary>
		/// An unknown key name gives false here, unlike Unity, which throws.
		/// </summary>
		public static bool GetKey (string name) { return keysDown.Contains (name) || keysHeld.Contains (name); }
	}

	public static class Screen {
		public static int width = 800, height = 480;
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (float px, float py) { return px >= x && px < x + width && py >= y && py < y + height; }
	}

	public class GUIStyle { public static GUIStyle none = new GUIStyle (); }

	/// <summary>A button is true in the OnGUI of the frame whose click falls in its Rect (y from the top).</summary>
	public static class GUI {
		public static bool Button (Rect position, Texture image, GUIStyle style) { return Clicked (position); }
		public static bool Button (Rect position, string text) { return Clicked (position); }
		public static void DrawTexture (Rect position, Texture image) { }
		static bool Clicked (Rect r) { return Input.mouseDown && r.Contains (Input.mousePosition.x, Screen.height - Input.mousePosition.y); }
	}

	/// <summary>Ints kept in memory; Save writes them to a plain file that the next run reads back.</summary>
	public static class PlayerPrefs {
		public static string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, int> ();
					if (File.Exists (file))
						foreach (string line in File.ReadAllLines (file)) {
							string[] kv = line.Split ('=');
							values [kv [0]] = int.Parse (kv [1]);
						}
				}
				return values;
			}
		}

		public static int GetInt (string key) { int v; return Values.TryGetValue (key, out v) ? v : 0; }
		public static void SetInt (string key, int value) { Values [key] = value; }
		/// <summary>
		/// Values reach the file only when Save is called; Unity also writes them out when the
		/// application quits.
		/// </summary>
		public static void Save () { File.WriteAllLines (file, Values.Select (kv => kv.Key + "=" + kv.Value)); }
		internal static void Reload () { values = null; }
	}

	public static class Application {
		/// <summary>
		/// Always 0 here, the one level this host builds.
		/// </summary>
		public static int loadedLevel { get { return 0; } }
		/// <summary>
		/// The index is ignored: the level that BuildLevel makes is rebuilt at the end of the
		/// current frame.
		/// </summary>
		public static void LoadLevel (int index) { Engine.loadPending = true; }
		public static void Quit () { Engine.quit = true; }
		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Resources {
		public static readonly Dictionary<string, Object> registered = new Dictionary<string, Object> ();
		public static T Load<T> (string path) where T : Object {
			Object o;
			return registered.TryGetValue (path, out o) ? o as T : null;
		}
	}

	/// <summary>What a host needs to drive the stand-in: build the level, run frames, deliver contacts.</summary>
	public static class Engine {
		public const float Step = 0.02f;
		public static readonly List<GameObject> scene = new List<GameObject> ();
		public static Action BuildLevel;
		public static bool quit;
		internal static bool loadPending;
		internal static readonly List<GameObject> doomed = new List<GameObject> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly HashSet<string> errors = new HashSet<string> ();
		static int frame;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wait;
			public int frame;
		}

		/// <summary>Back to an empty scene, fresh input and saved values read anew, as at a program's start.</summary>
		public static void Reset () {
			scene.Clear (); routines.Clear (); doomed.Clear (); errors.Clear ();
			Input.touches = new Touch[0]; Input.mouseDown = false; Input.keysDown.Clear (); Input.keysHeld.Clear ();
			Time.timeScale = 1f;
			quit = loadPending = false;
			PlayerPrefs.Reload ();
		}

		public static void Load () {
			foreach (GameObject o in scene.Where (o => o.transform.parent == null && !o.kept).ToArray ()) Remove (o);
			BuildLevel ();
		}

		/// <summary>Takes a prefab out of the scene: it is only copied by Instantiate.</summary>
		public static GameObject Prefab (GameObject o) {
			scene.Remove (o);
			foreach (Transform c in o.transform.children) Prefab (c.gameObject);
			return o;
		}

		public static GameObject Find (string name) {
			return scene.FirstOrDefault (o => o.name == name);
		}

		/// <summary>One frame: motion, Awake and Start, Update, coroutines, OnGUI, then destroys and a level load.</summary>
		public static void Frame () {
			frame++;
			Time.deltaTime = Step * Time.timeScale;
			foreach (GameObject o in scene.ToArray ())
				if (o.activeInHierarchy && o.rigidbody != null) o.transform.position += o.rigidbody.velocity * Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.started && Alive (b)) {
					b.started = true;
					Send (b, "Awake");
					Send (b, "Start");
				}
			foreach (MonoBehaviour b in Behaviours ()) if (b.started && Alive (b)) Send (b, "Update");
			foreach (Routine r in routines.ToArray ()) {
				if (!Alive (r.owner)) routines.Remove (r);
				else if (r.frame != frame && (r.wait -= Time.deltaTime) <= 0.0001f) Advance (r);
			}
			foreach (MonoBehaviour b in Behaviours ()) if (b.started && Alive (b)) Send (b, "OnGUI");
			Input.touches = new Touch[0]; Input.mouseDown = false; Input.keysDown.Clear ();
			foreach (GameObject o in doomed.ToArray ()) Remove (o);
			doomed.Clear ();
			if (loadPending) {
				loadPending = false;
				Load ();
			}
		}

		/// <summary>Two objects met: OnTriggerEnter to both when either collider is a trigger, else OnCollisionEnter.</summary>
		public static void Contact (GameObject a, GameObject b) {
			bool trigger = a.collider.isTrigger || b.collider.isTrigger;
			foreach (GameObject[] pair in new[] { new[] { a, b }, new[] { b, a } })
				foreach (MonoBehaviour m in pair [0].components.OfType<MonoBehaviour> ().ToArray ())
					if (Alive (m)) Send (m, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)pair [1].collider : new Collision { gameObject = pair [1] });
		}

		internal static GameObject Copy (GameObject original) {
			GameObject o = new GameObject (original.name) { tag = original.tag, activeSelf = original.activeSelf };
			o.transform.eulerAngles = original.transform.eulerAngles;
			foreach (Component c in original.components) o.components.Add (c.CopyTo (o));
			foreach (Transform child in original.transform.children) {
				GameObject c = Copy (child.gameObject);
				c.transform.parent = o.transform;
				c.transform.localPosition = child.localPosition;
			}
			return o;
		}

		internal static void Run (MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			if (Advance (r)) routines.Add (r);
		}

		static bool Advance (Routine r) {
			r.frame = frame;
			if (!r.body.MoveNext ()) {
				routines.Remove (r);
				return false;
			}
			// Any yield other than WaitForSeconds, a nested coroutine too, resumes on the next
			// frame here, whereas Unity waits for a nested coroutine to finish.
			WaitForSeconds w = r.body.Current as WaitForSeconds;
			r.wait = w == null ? 0f : w.seconds;
			return true;
		}

		static void Remove (GameObject o) {
			o.destroyed = true;
			scene.Remove (o);
			if (o.transform.parent != null) o.transform.parent.children.Remove (o.transform);
			foreach (Transform c in o.transform.children.ToArray ()) Remove (c.gameObject);
		}

		static bool Alive (MonoBehaviour b) { return b.gameObject.activeInHierarchy; }

		static IEnumerable<MonoBehaviour> Behaviours () {
			return scene.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToArray ();
		}

		/// <summary>Calls a script's message by name, private ones too; an error is printed once, as Unity's collapsed console would, and the frame goes on.</summary>
		static void Send (MonoBehaviour b, string message, params object[] args) {
			MethodInfo m = b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try {
				m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : args, null);
			} catch (Exception e) {
				string line = e.GetType ().Name + ": " + e.Message + " (" + b.GetType ().Name + "." + message + ")";
				if (errors.Add (line)) Console.Error.WriteLine (line);
			}
		}
	}
}
