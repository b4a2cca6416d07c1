// The start. Unity would load a scene and drive the scripts; this program does the host's part and no
// more: it builds the game's scene (or, with the argument "ads", the ad test screen) from the real
// scripts on the engine stand-in, runs the frame loop, and takes the player's input as lines on
// standard input. Art is a blank placeholder: named materials and textures, empty animators, plain
// objects for panels.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program {
	static readonly string[] MenuButtons = { "Play", "Instructions", "Options", "MusicT", "CreditsT", "Exit", "MoreGames", "ShareF", "ShareT", "ShareG" };
	static readonly string[] Panels = { "ExitPrompt", "InstructionsPanel", "OptionsPanel", "CreditsPanel", "Score", "Best", "ChalkCount", "MusicMenu", "MusicGame", "StartHelp", "Pause", "EX" };

	public static void Main (string[] args) {
		// With the first argument "ads" only the ad test screen is built and no game state is
		// printed; any other argument, or none, builds the game.
		bool ads = args.Length > 0 && args [0] == "ads";
		// Set before Load, because Load calls BuildLevel, and each later Application.LoadLevel
		// calls Load again with this same delegate.
		Engine.BuildLevel = ads ? BuildAds : Build;
		Engine.Load ();
		// One frame lets each script run Awake and Start before the button positions and the first
		// state are printed.
		Engine.Frame ();
		if (ads) {
			Console.WriteLine ("Buttons (click X Y): Chartboost 60 445, Heyzap 60 385, Adcolony 60 325, Tapdaq 60 265");
		} else {
			// Each pair comes from ScreenPoint, so typing a printed pair back as a click lands on
			// that object's collider.
			Console.WriteLine ("Buttons (click X Y): " + string.Join (", ", MenuButtons.Concat (new[] { "ExitYes", "Pause" }).Select (n => n + " " + ScreenPoint (Engine.Find (n)))));
			Console.WriteLine ("ExitYes is on the exit prompt, Pause shows during a run; pause panel: Resume 232 202, Menu 408 202, Restart 608 202");
			Console.WriteLine (State ());
		}
		string line;
		// Ends at the end of input, or once Application.Quit has set Engine.quit.
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			try {
				Run (line);
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
				Console.WriteLine ("usage: click X Y | touch X Y [Began|Moved|Stationary|Ended|Canceled] | key NAME | hold NAME SECONDS | wait SECONDS | contact NAME");
			}
			if (!ads) Console.WriteLine (State ());
		}
	}

	/// <summary>Runs one command: the input lasts its frame, and one more frame shows what it did.</summary>
	public static void Run (string line) {
		string[] w = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		switch (w [0]) {
		case "click":
			// Engine.Frame clears the click at the end of each frame, so only the first of the two
			// frames sees it.
			Input.mouseDown = true;
			Input.mousePosition = new Vector3 (Number (w [1]), Number (w [2]), 0f);
			Frames (2);
			break;
		case "touch":
			// The phase name is matched ignoring case; with no fourth word the touch begins.
			TouchPhase phase = w.Length > 3 ? (TouchPhase)Enum.Parse (typeof (TouchPhase), w [3], true) : TouchPhase.Began;
			Input.touches = new[] { new Touch { position = new Vector3 (Number (w [1]), Number (w [2]), 0f), phase = phase } };
			Frames (2);
			break;
		case "key":
			// Lowercased so that "key Escape" matches Input.GetKeyDown, which compares KeyCode
			// names in lower case.
			Input.keysDown.Add (w [1].ToLower ());
			Frames (2);
			break;
		case "hold":
			Input.keysHeld.Add (w [1].ToLower ());
			// Held for whole frames of Engine.Step seconds, so "hold space 1" gives 50 frames;
			// Frame never clears keysHeld, so it is cleared here.
			Frames (Mathf.RoundToInt (Number (w [2]) / Engine.Step));
			Input.keysHeld.Clear ();
			break;
		case "wait":
			// Counts frames, not game time: while Time.timeScale is 0 the frames pass with a
			// deltaTime of 0, and "wait 2.4" is 120 frames at any scale.
			Frames (Mathf.RoundToInt (Number (w [1]) / Engine.Step));
			break;
		case "contact":
			GameObject other = Engine.Find (w [1]);
			// Engine.Contact reads both colliders, so only an object that has one can be met; the
			// ball is always the other side.
			if (other == null || other.collider == null) throw new ArgumentException (w [1]);
			Engine.Contact (Engine.Find ("Ball"), other);
			Frames (1);
			break;
		default:
			throw new ArgumentException (w [0]);
		}
	}

	static void Frames (int count) {
		// Stops early once a frame has asked to quit.
		for (int i = 0; i < count && !Engine.quit; i++) Engine.Frame ();
	}

	/// <summary>
	/// Invariant culture, so "2.4" parses the same under any system locale.
	/// </summary>
	static float Number (string text) { return float.Parse (text, CultureInfo.InvariantCulture); }

	public static string State () {
		// Each name in Panels must exist in the scene, because the result of the lookup is read
		// without a check.
		string open = string.Join (" ", Panels.Where (n => Engine.Find (n).activeInHierarchy));
		return string.Format ("score \"{0}\" | best \"{1}\" | chalk \"{2}\" | open: {3} | Paused {4} DoorOpen {5} Move {6} | ball {7} | dots {8}",
			Text ("Score"), Text ("Best"), Text ("ChalkCount"), open, TryinToDrawALine.Paused, TryinToDrawALine.DoorOpen, CubeScript.Move, Engine.Find ("Ball").transform.position,
			Engine.scene.Count (o => o.name == "LineDot"));
	}

	/// <summary>
	/// Newlines are escaped so that one state stays on one output line.
	/// </summary>
	static string Text (string name) { return Engine.Find (name).GetComponent<GUIText> ().text.Replace ("\n", "\\n"); }

	public static string ScreenPoint (GameObject o) {
		Camera cam = Camera.main;
		// World units per pixel: the orthographic camera shows 2 × 5 units over 480 pixels, so one
		// pixel is 1/48 unit.
		float unit = 2f * cam.orthographicSize / Screen.height;
		Vector3 d = o.transform.position - cam.transform.position;
		// The inverse of Camera.ScreenPointToRay: with the camera at x 0.5, an object at (0.5,
		// −40/48) gives 400 + 0 and 240 − 40, that is "400 200".
		return Mathf.RoundToInt (Screen.width / 2f + d.x / unit) + " " + Mathf.RoundToInt (Screen.height / 2f + d.y / unit);
	}

	public static void BuildAds () {
		new GameObject ("Ads").AddComponent<MyDemo> ();
	}

	/// <summary>The game's scene; Application.LoadLevel builds it again.</summary>
	public static void Build () {
		// The camera sits at z −10, and Physics.Raycast takes the collider with the lowest z ahead
		// of it: panels and their buttons at world z −2 beat menu buttons at −1, and the board at
		// 10 gets only what nothing nearer covers.
		GameObject cam = Make ("Main Camera", "MainCamera", null, 0.5f, 0f, -10f);
		cam.AddComponent<Camera> ();
		GameObject ball = Make ("Ball", "Player", null, -5.7f, 0f, 0f);
		ball.AddComponent<Renderer> ();
		ball.AddComponent<Collider> ();
		ball.AddComponent<Rigidbody> ();
		GameObject hero = Make ("Hero", "Untagged", null, -5.7f, -0.08f, 0f);
		hero.AddComponent<HeroScript> ().Player = ball;
		hero.AddComponent<Animator> ();
		GameObject door = Make ("Door", "Untagged", null, -8f, 0f, 0f);
		door.AddComponent<Animator> ();
		Make ("EventListner", "EventListner", null, 0f, 0f, 0f).AddComponent<EventListner> ();
		GameObject music = Make ("Music", "Untagged", null, 0f, 0f, 0f);
		music.AddComponent<AudioSource> ();
		music.AddComponent<Volume> ();
		music.AddComponent<DoNotDestroy> ();

		// Six buttons a row, 2 units apart from x −5: the first six at y 3, the rest at y −3, so
		// MoreGames, the seventh, sits at (−5, −3).
		for (int i = 0; i < MenuButtons.Length; i++) MakeButton (MenuButtons [i], null, -5f + 2f * (i % 6), i < 6 ? 3f : -3f, -1f);
		Engine.Find ("MusicT").AddComponent<Renderer> ();

		TryinToDrawALine draw = cam.AddComponent<TryinToDrawALine> ();
		draw.Player = ball;
		draw.ExitGO = Make ("ExitPrompt", "Untagged", cam, 0f, 0f, 8f);
		MakeButton ("ExitYes", draw.ExitGO, 0f, -1f, 0f);
		draw.InstuctionGO = Make ("InstructionsPanel", "Untagged", cam, 0f, 0f, 8f);
		draw.OptionsGO = Make ("OptionsPanel", "Untagged", cam, 0f, 0f, 8f);
		draw.CreditsGO = Make ("CreditsPanel", "Untagged", cam, 0f, 0f, 8f);
		draw.ScoreGO = Make ("Score", "Untagged", cam, 0f, 4f, 8f);
		draw.Score = draw.ScoreGO.AddComponent<GUIText> ();
		draw.HighScoreGO = Make ("Best", "Untagged", cam, 0f, 4f, 8f);
		draw.HighScore = draw.HighScoreGO.AddComponent<GUIText> ();
		draw.ChalkCountGO = Make ("ChalkCount", "Untagged", cam, -6f, 4f, 8f);
		draw.ChalkCountGUI = draw.ChalkCountGO.AddComponent<GUIText> ();
		draw.MusicGO = Engine.Find ("MusicT");
		draw.MusicMenu = Make ("MusicMenu", "Untagged", cam, 0f, 0f, 8f);
		draw.MusicGame = Make ("MusicGame", "Untagged", cam, 0f, 0f, 8f);
		draw.StatrHelp = Make ("StartHelp", "Untagged", cam, 0f, -2f, 8f);
		draw.PauseBT = MakeButton ("Pause", cam, 7.5f, 4f, 8f);
		draw.PauseBT.GetComponent<Button> ().methodName = "Restart";
		draw.DoorAnim = door.GetComponent<Animator> ();
		draw.FSize = 1f;
		// A 100 by 100 box at world z 10 behind the whole view, so a touch that hits no button,
		// dot or panel lands on it.
		Make ("DrawBoard", "DrawBoard", cam, 0f, 0f, 20f).AddComponent<Collider> ().size = new Vector3 (100f, 100f, 1f);
		// LineDot leaves the scene as a prefab; the drawn dots are copies made by Instantiate, and
		// each copy carries copies of the two child dots made below.
		GameObject lineDot = Engine.Prefab (Make ("LineDot", "Line", null, 0f, 0f, 0f));
		lineDot.AddComponent<Collider> ().size = new Vector3 (0.3f, 0.3f, 0f);
		for (int i = 0; i < 2; i++) Make ("Dot" + i, "Line", lineDot, 0f, 0f, 0f).AddComponent<Renderer> ();
		draw.LineDot = lineDot;
		Art (draw);

		CubeScript cube = ball.AddComponent<CubeScript> ();
		cube.Force = 4;
		cube.SphereShine = Make ("SphereShine", "Untagged", null, -5.7f, 0f, 0f);
		cube.EX = Make ("EX", "Untagged", cam, 8f, 0f, 8f);
		// Each public GameObject field of CubeScript still unset gets an empty prefab named after
		// the field, so Instantiate has something to copy and its clones can be found by that
		// name.
		foreach (FieldInfo f in typeof (CubeScript).GetFields ().Where (f => f.FieldType == typeof (GameObject) && f.GetValue (cube) == null))
			f.SetValue (cube, Engine.Prefab (new GameObject (f.Name)));
		cube.PlayerAnimator = hero.GetComponent<Animator> ();
		Art (cube);

		// Three obstacles 12 units apart, at x 12, 24 and 36, each with a trap one unit above it.
		for (int ob = 1; ob <= 3; ob++) {
			GameObject o = Make ("Obstacle" + ob, "Obstacal", null, 12f * ob, 0f, 0f);
			o.AddComponent<Collider> ();
			o.AddComponent<Renderer> ();
			DynamicObstacls dyn = o.AddComponent<DynamicObstacls> ();
			dyn.OB = ob;
			dyn.Apple = o.AddComponent<Animator> ();
			dyn.Trap = Make ("Trap" + ob, "Untagged", o, 0f, 1f, 0f);
			Art (dyn);
		}
		Make ("Spikes", "Spikes", null, 20f, -4f, 0f).AddComponent<Collider> ();
		// Regen and Regen2 are triggers, so Engine.Contact sends OnTriggerEnter for them; Spikes
		// is solid and gets OnCollisionEnter.
		Make ("Regen", "Regen", null, 30f, 0f, 0f).AddComponent<Collider> ().isTrigger = true;
		Make ("Regen2", "Regen2", null, 40f, 0f, 0f).AddComponent<Collider> ().isTrigger = true;
		GameObject blast = Engine.Prefab (new GameObject ("Blast"));
		blast.AddComponent<DistructionScript> ().DestroyTime = 1f;
		// Registered so that Resources.Load of "Blast" finds this prefab.
		Resources.registered ["Blast"] = blast;
	}

	static GameObject Make (string name, string tag, GameObject parent, float x, float y, float z) {
		GameObject o = new GameObject (name) { tag = tag };
		if (parent != null) o.transform.parent = parent.transform;
		// Set after the parent, so the coordinates are relative to it: ExitPrompt at (0, 0, 8)
		// under the camera at (0.5, 0, −10) ends at world (0.5, 0, −2).
		o.transform.localPosition = new Vector3 (x, y, z);
		return o;
	}

	static GameObject MakeButton (string methodName, GameObject parent, float x, float y, float z) {
		// The object's name doubles as the method name, and the collider lets Physics.Raycast hit
		// it.
		GameObject o = Make (methodName, "Button", parent, x, y, z);
		o.AddComponent<Collider> ();
		o.AddComponent<Button> ().methodName = methodName;
		return o;
	}

	/// <summary>Gives each material and texture that a script leaves unset a blank one of the field's name.</summary>
	static void Art (MonoBehaviour script) {
		// GetFields gives public fields only, and a field that already holds a value keeps it.
		foreach (FieldInfo f in script.GetType ().GetFields ().Where (f => f.GetValue (script) == null)) {
			if (f.FieldType == typeof (Material)) f.SetValue (script, new Material { name = f.Name });
			if (f.FieldType == typeof (Texture)) f.SetValue (script, new Texture { name = f.Name });
		}
	}
}
