using System;
using System.IO;
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test plays the scene that the example builds, driven as a player would, from a fresh engine and
/// the game's statics as a new program run has them. The saved values go to a file that is removed after.
/// </summary>
public class GameTests : IDisposable {
	/// <summary>
	/// Clones keep their prefab's name, so level pieces are found as Prefab1 to Prefab9.
	/// </summary>
	static readonly string[] Pieces = Enumerable.Range (1, 9).Select (i => "Prefab" + i).ToArray ();
	static readonly string[] Pickups = { "Chalk1", "Chalk2", "Chalk3", "Chalk4", "ChalkBox" };
	readonly StringWriter output = new StringWriter ();
	readonly TextWriter console = Console.Out;

	public GameTests () {
		Console.SetOut (output);
		PlayerPrefs.file = Path.Combine (Path.GetTempPath (), "chalk-game-tests-prefs.txt");
		// Deleted first so that no best score or chalk count from an earlier test is read back;
		// Engine.Reset makes PlayerPrefs read this file anew.
		File.Delete (PlayerPrefs.file);
		CBExternal.initialized = false;
		CBExternal.interstitials.Clear ();
		CBExternal.moreApps.Clear ();
		NewProgramRun (Program.Build);
	}

	public void Dispose () {
		Console.SetOut (console);
		File.Delete (PlayerPrefs.file);
	}

	static void NewProgramRun (Action build) {
		// Engine.Reset leaves the game scripts' statics alone, so they are set here to the values
		// these tests take as a fresh run's.
		TryinToDrawALine.Music = TryinToDrawALine.FirstTimeTrue = true;
		TryinToDrawALine.DoorOpen = TryinToDrawALine.Paused = TryinToDrawALine.Exiting = false;
		TryinToDrawALine.Instruction = TryinToDrawALine.Options = TryinToDrawALine.CreditsBool = false;
		TryinToDrawALine.ChalkType = 4;
		TryinToDrawALine.ChalkCount = 0;
		CubeScript.Move = CubeScript.Open = false;
		CubeScript.CB = 0;
		DoNotDestroy.Kept = null;
		// Reset comes before Load, so the last scene, routines and input are gone before the level
		// is built.
		Engine.Reset ();
		Engine.BuildLevel = build;
		Engine.Load ();
		// One frame, so each script has run Awake and Start before a test begins.
		Engine.Frame ();
	}

	/// <summary>
	/// The invariant culture writes decimals such as 2.4 with a point, as Program.Number expects.
	/// </summary>
	static void Run (FormattableString command) { Program.Run (FormattableString.Invariant (command)); }
	/// <summary>
	/// Clicks the object's screen point, where Physics.Raycast meets its collider unless a nearer
	/// one covers it.
	/// </summary>
	static void Tap (string button) { Program.Run ("click " + Program.ScreenPoint (Engine.Find (button))); }
	static GameObject Find (string name) { return Engine.Find (name); }
	static GameObject Ball { get { return Find ("Ball"); } }
	static bool Shown (string name) { return Find (name).activeInHierarchy; }
	static GameObject[] Clones (params string[] names) { return Engine.scene.Where (o => names.Contains (o.name)).ToArray (); }
	string Printed { get { return output.ToString (); } }

	[Fact]
	public void MenuButtonsOpenAndCloseTheirOverlays () {
		// Options hides both scores, while Credits hides only the current one.
		Tap ("Options");
		Assert.True (Shown ("OptionsPanel"));
		Assert.False (Shown ("Score"));
		Assert.False (Shown ("Best"));
		Tap ("Options");
		Assert.False (Shown ("OptionsPanel"));
		Tap ("CreditsT");
		Assert.True (Shown ("CreditsPanel"));
		Assert.False (Shown ("Score"));
		Assert.True (Shown ("Best"));
		Tap ("CreditsT");
		Tap ("Instructions");
		Assert.True (Shown ("InstructionsPanel"));
		Tap ("Instructions");
		Tap ("Exit");
		Assert.True (Shown ("ExitPrompt"));
		Assert.False (Shown ("InstructionsPanel"));
	}

	[Fact]
	public void PlayAndInstructionsOnlyCloseTheExitPrompt () {
		Tap ("Exit");
		Tap ("Play");
		Assert.False (TryinToDrawALine.Exiting);
		Assert.False (TryinToDrawALine.DoorOpen);
		Tap ("Exit");
		Tap ("Instructions");
		Assert.False (TryinToDrawALine.Exiting);
		Assert.False (TryinToDrawALine.Instruction);
	}

	[Fact]
	public void AButtonWithoutMethodNameOnlyLogs () {
		GameObject unset = new GameObject ("Unset") { tag = "Button" };
		// At the camera's x and at z −1, like the menu buttons, so its click is screen point 400
		// 240; its Button keeps the empty methodName.
		unset.transform.position = new Vector3 (0.5f, 0f, -1f);
		unset.AddComponent<Collider> ();
		unset.AddComponent<Button> ();
		Tap ("Unset");
		Assert.Contains ("Please assign methodname to button!", Printed);
	}

	[Fact]
	public void PlayStartsARunThatPushesTheBallAfterTwoAndAHalfSeconds () {
		Tap ("Play");
		Assert.True (TryinToDrawALine.DoorOpen);
		Assert.True (Find ("Door").GetComponent<Animator> ().GetBool ("Open"));
		Assert.True (Shown ("MusicGame"));
		Assert.False (Shown ("MusicMenu"));
		// 2.4 s is 120 frames and 2.6 s is 130: the run must start pushing between them.
		Run ($"wait 2.4");
		Assert.False (CubeScript.Move);
		Assert.Equal (-5.7f, Ball.transform.position.x, 3);
		Run ($"wait 0.2");
		Assert.True (CubeScript.Move);
		Assert.False (Shown ("StartHelp"));
		Vector3 before = Ball.rigidbody.velocity;
		Run ($"wait 1");
		Vector3 gained = Ball.rigidbody.velocity - before;
		// The ball gains 4 along x and 6 downward per second, so the scripts' forces per second
		// sum to (4, −6).
		Assert.Equal (4f, gained.x, 2);
		Assert.Equal (-6f, gained.y, 2);
		// Escape pauses the run with timeScale 0, so the positions compared below hold still.
		Run ($"key Escape");
		Vector3 ball = Ball.transform.position;
		// The camera stays 6.2 units ahead of the ball and the hero 0.08 below it; the score is
		// the distance from the start at −5.7, rounded, after a space.
		Assert.Equal (ball.x + 6.2f, Find ("Main Camera").transform.position.x, 3);
		Assert.Equal (ball.x, Find ("Hero").transform.position.x, 3);
		Assert.Equal (ball.y - 0.08f, Find ("Hero").transform.position.y, 3);
		Assert.Equal (" " + Mathf.RoundToInt (ball.x + 5.7f), Find ("Score").GetComponent<GUIText> ().text);
	}

	[Fact]
	public void HoldingSpacePushesTheBallOutsideARun () {
		Run ($"hold space 1");
		// 50 held frames each add force × 0.02, so a velocity of 4 means a force of 4.
		Assert.Equal (4f, Ball.rigidbody.velocity.x, 2);
	}

	[Fact]
	public void ATouchOnTheBoardDrawsOneWhiteDot () {
		// Screen (400, 200) is world (0.5, (200 − 240)/48) through the camera at x 0.5; only the
		// draw board is there.
		Run ($"touch 400 200");
		GameObject dot = Assert.Single (Clones ("LineDot"));
		Assert.Equal (0.5f, dot.transform.position.x, 3);
		Assert.Equal (-40f / 48f, dot.transform.position.y, 3);
		Assert.Equal (0.01f, dot.transform.position.z, 3);
		Assert.Matches ("^BrushW[1-6]$", dot.transform.GetChild (1).renderer.material.name);
		// The same point now hits the new dot, which is nearer than the board; 232 384 is world
		// (−3, 3), the Instructions button; an Ended touch and a touch while paused draw nothing
		// either.
		Run ($"touch 400 200");
		Run ($"touch 232 384");
		Run ($"touch 300 200 Ended");
		Tap ("Pause");
		Run ($"touch 300 150");
		Assert.Single (Clones ("LineDot"));
	}

	[Fact]
	public void EachChalkDrawsWithItsOwnBrushes () {
		// Chalk 5 may use any of the three brush sets.
		var brushes = new[] { (1, "^Brush[1-6]$"), (2, "^BrushG[1-6]$"), (3, "^BrushP[1-6]$"), (5, "^Brush[GP]?[1-6]$") };
		for (int i = 0; i < brushes.Length; i++) {
			TryinToDrawALine.ChalkType = brushes [i].Item1;
			// Touches 60 pixels, 1.25 units, apart land clear of the 0.3-wide dots already drawn.
			Run ($"touch {250 + 60 * i} 200");
			Assert.Matches (brushes [i].Item2, Clones ("LineDot").Last ().transform.GetChild (1).renderer.material.name);
		}
	}

	[Fact]
	public void PowerUpsLastTheTimeOfTheirChalkCountBand () {
		// Chalk count and how long a power-up at that count lasts; each is checked 0.2 s before
		// its end and 0.1 s after.
		var bands = new[] { (49, 5f), (50, 7f), (120, 9f), (499, 35f), (500, 40f) };
		for (int i = 0; i < bands.Length; i++) {
			TryinToDrawALine.ChalkCount = bands [i].Item1;
			TryinToDrawALine.ChalkType = 1;
			Run ($"touch {250 + 60 * i} 200");
			Run ($"wait {bands [i].Item2 - 0.2f}");
			Assert.Equal (1, TryinToDrawALine.ChalkType);
			Run ($"wait 0.3");
			Assert.Equal (4, TryinToDrawALine.ChalkType);
		}
		TryinToDrawALine.ChalkType = 1;
		// A second touch one second into a 40 s power-up does not restart it: 1 + 39.1 s after the
		// first touch the chalk is back to 4.
		Run ($"touch 250 300");
		Run ($"wait 1");
		Run ($"touch 310 300");
		Run ($"wait 39.1");
		Assert.Equal (4, TryinToDrawALine.ChalkType);
		TryinToDrawALine.ChalkType = 2;
		Run ($"touch 370 300");
		Run ($"wait 1");
		Assert.Equal (2, TryinToDrawALine.ChalkType);
	}

	[Fact]
	public void EscapeOpensTheExitPromptClosesOverlaysInOrderAndPausesARun () {
		// The first Escape opens the exit prompt and the second closes it; then the three overlays
		// close one per Escape, the last opened first.
		Run ($"key Escape");
		Assert.True (TryinToDrawALine.Exiting);
		Run ($"key Escape");
		Assert.False (TryinToDrawALine.Exiting);
		Tap ("Instructions");
		Tap ("Options");
		Tap ("CreditsT");
		Run ($"key Escape");
		Assert.False (TryinToDrawALine.CreditsBool);
		Assert.True (TryinToDrawALine.Options);
		Run ($"key Escape");
		Assert.False (TryinToDrawALine.Options);
		Assert.True (TryinToDrawALine.Instruction);
		Run ($"key Escape");
		Assert.False (TryinToDrawALine.Instruction);
		Assert.False (TryinToDrawALine.Exiting);
		Tap ("Play");
		Run ($"key Escape");
		Assert.True (TryinToDrawALine.Paused);
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void ThePausePanelResumesRestartsOrGoesToTheMenu () {
		Tap ("Play");
		Run ($"wait 3");
		TryinToDrawALine.ChalkType = 1;
		Run ($"touch 300 200");
		Tap ("Pause");
		Assert.True (TryinToDrawALine.Paused);
		Assert.Equal (0f, Time.timeScale);
		Assert.False (Shown ("Pause"));
		// While paused, deltaTime is 0, so the power-up's timer does not run during these 500
		// frames.
		Run ($"wait 10");
		Assert.Equal (1, TryinToDrawALine.ChalkType);
		// Pause panel buttons are GUI rects measured from the top: Resume at 232 202, Menu at 408
		// 202, Restart at 608 202.
		Run ($"click 232 202");
		Assert.False (TryinToDrawALine.Paused);
		Assert.Equal (1f, Time.timeScale);
		Run ($"wait 5");
		Assert.Equal (4, TryinToDrawALine.ChalkType);

		Tap ("Pause");
		// Restart puts the ball back at −5.7 and starts a new run, which pushes again within 2.6
		// s.
		Run ($"click 608 202");
		Assert.False (TryinToDrawALine.Paused);
		Assert.Equal (-5.7f, Ball.transform.position.x, 3);
		Run ($"wait 2.6");
		Assert.True (CubeScript.Move);
		Assert.True (TryinToDrawALine.DoorOpen);
		Run ($"wait 2.6");
		Tap ("Pause");
		Run ($"click 408 202");
		Assert.False (TryinToDrawALine.Paused);
		Assert.Equal (1f, Time.timeScale);
		Assert.False (TryinToDrawALine.DoorOpen);
		Assert.False (CubeScript.Move);
	}

	[Fact]
	public void ScoresAreShownAndKeptAcrossLevelsAndProgramRuns () {
		TryinToDrawALine.ChalkCount = 7;
		Tap ("Play");
		// Four seconds in, the ball has moved, so the death on the spikes leaves a positive score
		// that is also the new best.
		Run ($"wait 4");
		Run ($"contact Spikes");
		Run ($"wait 0.1");
		int best = TryinToDrawALine.HighScoreT;
		Assert.True (best > 0);
		Assert.Equal (TryinToDrawALine.ScoreT, best);
		GUIText bestText = Find ("Best").GetComponent<GUIText> ();
		Assert.Equal ("Best \n   " + best, bestText.text);
		Assert.Equal (73, bestText.fontSize);
		Assert.Equal (" X 7", Find ("ChalkCount").GetComponent<GUIText> ().text);
		// The best must survive a Play tap and a new program run, which reads PlayerPrefs from the
		// file again.
		Tap ("Play");
		Assert.Equal (best, TryinToDrawALine.HighScoreT);
		NewProgramRun (Program.Build);
		Assert.Equal (best, TryinToDrawALine.HighScoreT);
		Assert.Equal (7, TryinToDrawALine.ChalkCount);
	}

	[Fact]
	public void ChalkTypeSetsTheBallAndWhetherObstaclesAreSolid () {
		var table = new[] { (1, "BlueMat", 1f, true), (2, "GreenMat", 1f, true), (3, "PinkMat", 1.5f, false), (4, "WhiteMat", 1f, false), (5, "FireMat", 1.5f, true) };
		foreach (var (type, material, multip, passable) in table) {
			TryinToDrawALine.ChalkType = type;
			// One frame, so an Update applies the new chalk type.
			Run ($"wait 0.02");
			Assert.Equal (material, Ball.renderer.material.name);
			Assert.Equal (multip, TryinToDrawALine.Multip);
			Assert.Equal (passable, Find ("Obstacle1").collider.isTrigger);
		}
	}

	[Fact]
	public void SpikesKillByCollisionOrTrigger () {
		Tap ("Play");
		Run ($"contact Spikes");
		// A death hides the ball and its shine, sets the hero's Death flag, ends the run and adds
		// one to CB.
		Assert.False (Ball.activeSelf);
		Assert.False (Shown ("SphereShine"));
		Assert.True (Find ("Hero").GetComponent<Animator> ().GetBool ("Death"));
		Assert.False (CubeScript.Move);
		Assert.False (TryinToDrawALine.DoorOpen);
		Assert.Equal (1, CubeScript.CB);
		Tap ("Play");
		// Made a trigger, the same contact goes through OnTriggerEnter and still kills.
		Find ("Spikes").collider.isTrigger = true;
		Run ($"contact Spikes");
		Assert.False (Ball.activeSelf);
		Assert.Equal (2, CubeScript.CB);
	}

	[Fact]
	public void ObstaclesKillOnlyWithPinkOrWhiteChalk () {
		for (int type = 1; type <= 5; type++) {
			NewProgramRun (Program.Build);
			TryinToDrawALine.ChalkType = type;
			Run ($"wait 0.02");
			Run ($"contact Obstacle1");
			// Chalk 3 and 4 leave the obstacle solid, and a solid obstacle kills through
			// OnCollisionEnter; for the other types it is a trigger and the ball lives.
			Assert.Equal (type != 3 && type != 4, Ball.activeSelf);
		}
	}

	[Fact]
	public void AnInterstitialIsShownOnTheFirstUpdateAndAtEveryFifthDeath () {
		// The constructor's run cached an interstitial but showed none.
		Assert.True (CBExternal.hasInterstitial (CBLocation.Default));
		Assert.DoesNotContain ("interstitial shown", Printed);
		for (int death = 1; death <= 5; death++) {
			Tap ("Play");
			Run ($"contact Spikes");
		}
		Assert.Contains ("Chartboost: interstitial shown at Default", Printed);
		// The fifth death shows one and sets the death count back to 0.
		Assert.Equal (0, CubeScript.CB);

		output.GetStringBuilder ().Clear ();
		NewProgramRun (Program.Build);
		Assert.Contains ("Chartboost: interstitial shown at Default", Printed);
	}

	[Fact]
	public void LevelPiecesAndPickupsSpawnAhead () {
		GameObject first = Assert.Single (Clones (Pieces));
		Assert.Contains (first.name, new[] { "Prefab2", "Prefab5", "Prefab8", "Prefab9" });
		// The first piece stands at the origin, and only four of the nine prefabs can come first.
		Assert.Equal (new Vector3 (0f, 0f, 0.01f), first.transform.position);
		float x = Ball.transform.position.x;
		// With no run the ball stays put, so each placement below is measured from its x.
		Run ($"contact Regen");
		Run ($"contact Regen");
		// Two contacts with Regen add just one piece, 27.77 units ahead of the ball.
		GameObject piece = Clones (Pieces).Skip (1).Single ();
		Assert.Equal (x + 27.77f, piece.transform.position.x, 3);
		// Regen2 may spawn nothing, so it is tried up to 40 times until a pickup appears.
		for (int i = 0; i < 40 && Clones (Pickups).Length == 0; i++) Run ($"contact Regen2");
		GameObject pickup = Assert.Single (Clones (Pickups));
		Assert.Equal (x + 27f, pickup.transform.position.x, 3);
		Assert.InRange (pickup.transform.position.y, -3f, 3f);
		Run ($"contact Regen");
		Assert.Equal (3, Clones (Pieces).Length);

		// At x 201 Regen2 can spawn a missile 50 ahead, at 251, and the EX marker shows at its
		// height for about a second.
		Ball.transform.position = new Vector3 (201f, 0f, 0f);
		for (int i = 0; i < 40 && Clones ("Missile").Length == 0; i++) Run ($"contact Regen2");
		GameObject missile = Assert.Single (Clones ("Missile"));
		Assert.Equal (251f, missile.transform.position.x, 3);
		Assert.True (Shown ("EX"));
		Assert.Equal (missile.transform.position.y, Find ("EX").transform.position.y);
		Run ($"wait 1");
		Assert.False (Shown ("EX"));
	}

	[Fact]
	public void MissilesComeFasterFurtherOn () {
		CubeScript cube = Ball.GetComponent<CubeScript> ();
		// Ball x and how many missiles come in 23 s with the Miss timer restarted: none at 149,
		// more the further on.
		foreach (var (x, missiles) in new[] { (149f, 0), (160f, 2), (210f, 2), (310f, 4), (360f, 7) }) {
			int before = Clones ("Missile").Length;
			Ball.transform.position = new Vector3 (x, 0f, 0f);
			cube.Miss = 0f;
			Run ($"wait 23");
			Assert.Equal (missiles, Clones ("Missile").Length - before);
		}
		cube.Miss = 0f;
		// From x 360 the next missile comes within 3.1 s, 50 units ahead at 410.
		Run ($"wait 3.1");
		GameObject missile = Clones ("Missile").Last ();
		Assert.Equal (410f, missile.transform.position.x, 3);
		Assert.InRange (missile.transform.position.y, -3f, 3f);
		Assert.Equal (missile.transform.position.y, Find ("EX").transform.position.y);
		Assert.True (Shown ("EX"));
		Run ($"wait 2");
		Assert.False (Shown ("EX"));
	}

	[Fact]
	public void ObstaclesTurnEatOrMoveAsTheBallComes () {
		GameObject turner = Find ("Obstacle1"), apple = Find ("Obstacle2"), mover = Find ("Obstacle3");
		Assert.Equal ("B1", turner.renderer.material.name);
		Assert.Equal (90f, turner.transform.eulerAngles.z);
		Assert.False (apple.GetComponent<Animator> ().GetBool ("Eaten"));
		float x = mover.transform.position.x;
		Run ($"wait 0.2");
		// The mover goes 3 units back in 0.2 s, 10 frames.
		Assert.Equal (x - 3f, mover.transform.position.x, 3);
		// The turner turns from B1 at 90° to B2 at 0° once it is 3 units ahead of the ball, and
		// the apple sets Eaten at 6 ahead.
		turner.transform.position = Ball.transform.position + new Vector3 (3f, 0f, 0f);
		apple.transform.position = Ball.transform.position + new Vector3 (6f, 0f, 0f);
		Run ($"wait 0.02");
		Assert.Equal ("B2", turner.renderer.material.name);
		Assert.Equal (0f, turner.transform.eulerAngles.z);
		Assert.True (apple.GetComponent<Animator> ().GetBool ("Eaten"));
	}

	[Fact]
	public void GreenOrFireChalkBlowsUpTheTrapOnTouch () {
		foreach (var (type, blown) in new[] { (1, false), (2, true), (5, true) }) {
			NewProgramRun (Program.Build);
			TryinToDrawALine.ChalkType = type;
			Run ($"wait 0.02");
			Run ($"contact Obstacle2");
			// Chalk 2 or 5 removes Trap2 and leaves one Blast; chalk 1 leaves the trap.
			Assert.Equal (blown, Find ("Trap2") == null);
			Assert.Equal (blown ? 1 : 0, Clones ("Blast").Length);
		}
		// The blast stands at x 24, Obstacle2's x.
		Assert.Equal (24f, Find ("Blast").transform.position.x, 3);
	}

	[Fact]
	public void MusicPlaysAndTheMusicButtonMutesIt () {
		AudioSource audio = Find ("Music").audio;
		Assert.True (audio.isPlaying);
		// The music starts at volume 0.8; the toggle sets 0 and back and swaps its material.
		Assert.Equal (0.8f, audio.volume);
		Assert.Equal ("MusicOn", Find ("MusicT").renderer.material.name);
		Tap ("MusicT");
		Assert.Equal (0f, audio.volume);
		Assert.Equal ("MusicOff", Find ("MusicT").renderer.material.name);
		Tap ("MusicT");
		Assert.Equal (0.8f, audio.volume);
	}

	[Fact]
	public void MoreGamesCachesFirstAndShowsOnTheNextTap () {
		Tap ("MoreGames");
		Assert.True (CBExternal.hasMoreApps (CBLocation.Default));
		Assert.DoesNotContain ("more apps shown", Printed);
		Tap ("MoreGames");
		Assert.Contains ("Chartboost: more apps shown at Default", Printed);
	}

	[Fact]
	public void LinksOpenShowLogLogsAndExitYesQuits () {
		Tap ("ShareF");
		Tap ("ShareT");
		Tap ("ShareG");
		// ShowLog is reached only by renaming a button's method.
		Find ("ShareG").GetComponent<Button> ().methodName = "ShowLog";
		Tap ("ShareG");
		Assert.Contains ("OpenURL https://www.facebook.com/melvavel", Printed);
		Assert.Contains ("OpenURL https://twitter.com/melvavel", Printed);
		Assert.Contains ("OpenURL https://plus.google.com/000000000000000000000/about", Printed);
		Assert.Contains ("Hey it works", Printed);
		Tap ("Exit");
		Tap ("ExitYes");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void BlastsExpireAndTheMusicSurvivesAReload () {
		GameObject music = Find ("Music");
		Tap ("Play");
		// After Play the music object is still one object, the same instance.
		Assert.Same (music, Assert.Single (Clones ("Music")));
		TryinToDrawALine.ChalkType = 2;
		Run ($"wait 0.02");
		Run ($"contact Obstacle2");
		// The blast has a DestroyTime of 1: still there at 0.9 s, gone by 1.1 s.
		Run ($"wait 0.9");
		Assert.Single (Clones ("Blast"));
		Run ($"wait 0.2");
		Assert.Empty (Clones ("Blast"));
	}

	[Fact]
	public void TheAdTestScreenStartsBothSdksAndItsButtonsShowAds () {
		NewProgramRun (Program.BuildAds);
		// The ad screen's four buttons from the top: Chartboost, Heyzap, Adcolony, Tapdaq.
		foreach (int y in new[] { 445, 385, 325, 265 }) Run ($"click 60 {y}");
		Assert.True (CBExternal.initialized);
		Assert.Equal ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.publisherId);
		Assert.Contains ("Chartboost: interstitial shown at Default", Printed);
		Assert.Contains ("Heyzap: interstitial shown for default", Printed);
		Assert.Contains ("Adcolony", Printed);
		Assert.Contains ("Tapdaq", Printed);
	}
}
