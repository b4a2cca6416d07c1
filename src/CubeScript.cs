/*
 * Drives the player body along x: it spawns a first level piece, pushes the body right and down,
 * and spawns more pieces, pickups and missiles as trigger volumes and distances are reached.
 * Colour and deadliness follow the static chalk type in TryinToDrawALine, which it also reads for
 * pause, score and chalk count and writes back for multiplier, high score and door flag. Movement
 * starts 2.5 s after the static Open flag is set. Spikes, or obstacles while deadly, hide the body
 * and stop movement.
 */
using UnityEngine;
using System.Collections;

public class CubeScript : MonoBehaviour {

	/// <summary>
	/// Static so other scripts can read it; it is cleared on start and on death and set by Startt.
	/// </summary>
	public static bool Move = false;
	public int Force;
	public float Miss;
	public static bool Open;
	public GameObject Prefab1;
	public GameObject Prefab2;
	public GameObject Prefab3;
	public GameObject Prefab4;
	public GameObject Prefab5;
	public GameObject Prefab6;
	public GameObject Prefab7;
	public GameObject Prefab8;
	public GameObject Prefab9;
	public GameObject Chalk1;
	public GameObject Chalk2;
	public GameObject Chalk3;
	public GameObject Chalk4;
	public GameObject ChalkBox;
	public GameObject SphereShine;
	public GameObject Missile;
	public GameObject EX;
	public Material FireMat;
	public Material GreenMat;
	public Material BlueMat;
	public Material WhiteMat;
	public Material PinkMat;
	public Animator PlayerAnimator;
	/// <summary>
	/// Static death counter shared by every instance; CBT lets each instance add to it at most
	/// once.
	/// </summary>
	public static int CB;
	private bool CanDie;
	private int PreSelect;
	private int ChalkSelect;
	private int Score;
	private int EXT;
	private int ChalkC;
	private bool CBT;
	private bool PieceSpawned;
	private bool EXB;
	private Vector3 EXPos;


	void Start () {

		SphereShine.SetActive (true);

		PlayerAnimator.SetBool ("Death", false);

		CBT = true;
		Move = false;

		// Random.Range with ints excludes the upper bound, so PreSelect is 1 to 9; Prefab9 comes
		// up for 1, 6 and 7 (three in nine), and Prefab2, Prefab5 and Prefab8 for two values each.
		PreSelect = Random.Range (1, 10);
		if (PreSelect == 1) {
			Instantiate (Prefab9, new Vector3 (0f, 0f, 0.01f), Quaternion.identity);
		}
		if (PreSelect == 2) {
			Instantiate (Prefab2, new Vector3 (0f, 0f, 0.01f), Quaternion.identity);
		}
		if (PreSelect == 3) {
			Instantiate (Prefab2, new Vector3 (0f, 0f, 0.01f), Quaternion.identity);
		}
		if (PreSelect == 4) {
			Instantiate (Prefab5, new Vector3 (0f, 0f, 0.01f), Quaternion.identity);
		}
		if (PreSelect == 5) {
			Instantiate (Prefab5, new Vector3 (0f, 0f, 0.01f), Quaternion.identity);
		}
		if (PreSelect == 6) {
			Instantiate (Prefab9, new Vector3 (0f, 0f, 0.01f), Quaternion.identity);
		}
		if (PreSelect == 7) {
			Instantiate (Prefab9, new Vector3 (0f, 0f, 0.01f), Quaternion.identity);
		}
		if (PreSelect == 8) {
			Instantiate (Prefab8, new Vector3 (0f, 0f, 0.01f), Quaternion.identity);
		}
		if (PreSelect == 9) {
			Instantiate (Prefab8, new Vector3 (0f, 0f, 0.01f), Quaternion.identity);
		}

	}

	void Update () {

		// Seconds since the last missile, reset by whichever distance check below fires.
		Miss += Time.deltaTime;

		// Chalk types 3 and 4 make obstacles deadly; types 3 and 5 raise the multiplier to 1.5.
		// Any other value keeps the previous material, multiplier and CanDie.
		if (TryinToDrawALine.ChalkType == 1) {
			CanDie = false;
			gameObject.renderer.material = BlueMat;
			TryinToDrawALine.Multip = 1;
		} else if (TryinToDrawALine.ChalkType == 2) {
			CanDie = false;
			gameObject.renderer.material = GreenMat;
			TryinToDrawALine.Multip = 1;
		} else if (TryinToDrawALine.ChalkType == 3) {
			CanDie = true;
			gameObject.renderer.material = PinkMat;
			TryinToDrawALine.Multip = 1.5f;
		} else if (TryinToDrawALine.ChalkType == 4) {
			CanDie = true;
			gameObject.renderer.material = WhiteMat;
			TryinToDrawALine.Multip = 1;
		} else if (TryinToDrawALine.ChalkType == 5) {
			CanDie = false;
			gameObject.renderer.material = FireMat;
			TryinToDrawALine.Multip = 1.5f;
		}

		// Each block needs its x and its delay, and any firing resets Miss, so the farthest passed
		// threshold sets the rate: past 150 a missile every 10 s, past 200 every 8, past 300 every
		// 5, past 350 every 3. The EX marker is moved to the missile's y, from -3 to 3, and shown
		// for 2 s as a warning.
		if (transform.position.x > 150 && Miss > 10) {
			Miss = 0;
			int Sel = Random.Range(-3 , 4);
			EXPos = EX.transform.position;
			EXPos.y = Sel;
			EX.transform.position = EXPos;
			Instantiate (Missile, new Vector3 (transform.position.x + 50, Sel, 0.01f), Quaternion.identity);
			StartCoroutine (EXBS(2f));
		}
	
		if (transform.position.x > 200 && Miss > 8) {
			Miss = 0;
			int Sel = Random.Range(-3 , 4);
			EXPos = EX.transform.position;
			EXPos.y = Sel;
			EX.transform.position = EXPos;
			Instantiate (Missile, new Vector3 (transform.position.x + 50, Sel, 0.01f), Quaternion.identity);
			StartCoroutine (EXBS(2f));
		}

		if (transform.position.x > 300 && Miss > 5) {
			Miss = 0;
			int Sel = Random.Range(-3 , 4);
			EXPos = EX.transform.position;
			EXPos.y = Sel;
			EX.transform.position = EXPos;
			Instantiate (Missile, new Vector3 (transform.position.x + 50, Sel, 0.01f), Quaternion.identity);
			StartCoroutine (EXBS(2f));
		}

		if (transform.position.x > 350 && Miss > 3) {
			Miss = 0;
			int Sel = Random.Range(-3 , 4);
			EXPos = EX.transform.position;
			EXPos.y = Sel;
			EX.transform.position = EXPos;
			Instantiate (Missile, new Vector3 (transform.position.x + 50, Sel, 0.01f), Quaternion.identity);
			StartCoroutine (EXBS(2f));
		}

		// EXB is set and cleared only by EXBS; mirroring it here each frame shows the marker for
		// that wait's length.
		if (EXB == true) {
			EX.SetActive (true);
		}

		if (EXB == false) {
			EX.SetActive (false);
		}

		// Score is read before the high score is raised below, so a new best reaches the "HS" key
		// a frame later; both keys are saved every frame.
		Score = TryinToDrawALine.HighScoreT;
		ChalkC = TryinToDrawALine.ChalkCount;
		PlayerPrefs.SetInt ("CC", ChalkC);
		PlayerPrefs.SetInt ("HS", Score);
		PlayerPrefs.Save ();

		if (TryinToDrawALine.ScoreT >= TryinToDrawALine.HighScoreT) {
			TryinToDrawALine.HighScoreT = TryinToDrawALine.ScoreT;
		}

		// Movement begins only after Startt's 2.5 s wait, which also clears Open.
		if (Open == true) {
			StartCoroutine (Startt ());
		}

		// Space pushes the body forward even while paused, on top of the push from Move.
		if (Input.GetKey ("space")) {
			rigidbody.AddForce(Force,0,0);
		}
		
		if (TryinToDrawALine.Paused == false) {
			
			if (Move) {
				rigidbody.AddForce (Force, 0, 0);
			}

			// Constant downward push, applied only while unpaused, acting as extra gravity.
			rigidbody.AddForce (0, -6f, 0);
		}
	
	}

	IEnumerator Startt (){
		yield return new WaitForSeconds (2.5f);

		Move = true;
		Open = false;
	}

	/// <summary>
	/// Dying deactivates this GameObject, which stops its Update and further contact callbacks.
	/// </summary>
	void OnTriggerEnter(Collider Col){
	
		if (Col.gameObject.tag == "Spikes") {

			PlayerAnimator.SetBool ("Death", true);

			SphereShine.SetActive (false);

			gameObject.SetActive (false);

			if (CBT) {
				CB += 1;
			}

			CBT = false;

			Move = false;

			TryinToDrawALine.DoorOpen = false;

		}

		if (Col.gameObject.tag == "Regen") {

			// PieceSpawned blocks more level spawns until a Regen2 trigger clears it, so each
			// Regen/Regen2 pair spawns one piece.
			if (!PieceSpawned) {
				PreSelect = Random.Range (1, 10);

			// The new piece is placed 27.77 units ahead of the body, at y 0.
			if (PreSelect == 1) {
				Instantiate (Prefab1, new Vector3 (transform.position.x + 27.77f, 0f, 0.01f), Quaternion.identity);
			}
			if (PreSelect == 2) {
				Instantiate (Prefab2, new Vector3 (transform.position.x + 27.77f, 0f, 0.01f), Quaternion.identity);
			}
			if (PreSelect == 3) {
				Instantiate (Prefab3, new Vector3 (transform.position.x + 27.77f, 0f, 0.01f), Quaternion.identity);
			}
			if (PreSelect == 4) {
				Instantiate (Prefab4, new Vector3 (transform.position.x + 27.77f, 0f, 0.01f), Quaternion.identity);
			}
			if (PreSelect == 5) {
				Instantiate (Prefab5, new Vector3 (transform.position.x + 27.77f, 0f, 0.01f), Quaternion.identity);
			}
			if (PreSelect == 6) {
				Instantiate (Prefab6, new Vector3 (transform.position.x + 27.77f, 0f, 0.01f), Quaternion.identity);
			}
			if (PreSelect == 7) {
				Instantiate (Prefab7, new Vector3 (transform.position.x + 27.77f, 0f, 0.01f), Quaternion.identity);
			}
			if (PreSelect == 8) {
				Instantiate (Prefab8, new Vector3 (transform.position.x + 27.77f, 0f, 0.01f), Quaternion.identity);
			}
			if (PreSelect == 9) {
				Instantiate (Prefab9, new Vector3 (transform.position.x + 27.77f, 0f, 0.01f), Quaternion.identity);
			}
			}
			PieceSpawned = true;
		}

		if (Col.gameObject.tag == "Regen2") {

			PieceSpawned = false;

			// Only values 1 to 5 spawn a pickup, so four chances in nine spawn none; a pickup
			// appears 27 units ahead at a random y from -3 to 3.
			ChalkSelect = Random.Range (1, 10);

			int Sel = Random.Range(-3 , 4);

			if (ChalkSelect == 1) {
				Instantiate (Chalk1, new Vector3 (transform.position.x + 27, Sel, 0.01f), Quaternion.identity);
			}
			if (ChalkSelect == 2) {
				Instantiate (Chalk2, new Vector3 (transform.position.x + 27, Sel, 0.01f), Quaternion.identity);
			}
			if (ChalkSelect == 3) {
				Instantiate (Chalk3, new Vector3 (transform.position.x + 27, Sel, 0.01f), Quaternion.identity);
			}
			if (ChalkSelect == 4) {
				Instantiate (Chalk4, new Vector3 (transform.position.x + 27, Sel, 0.01f), Quaternion.identity);
			}
			if (ChalkSelect == 5) {
				Instantiate (ChalkBox, new Vector3 (transform.position.x + 27, Sel, 0.01f), Quaternion.identity);
			}
			// Past x 200, EXT is 1 or 2, so half of Regen2 hits also launch a missile, with a 1 s
			// warning instead of 2.
			if (transform.position.x >= 200) {
				EXT = Random.Range (1, 3);
				if (EXT == 2) {
					Sel = Random.Range(-3 , 4);
					EXPos = EX.transform.position;
					EXPos.y = Sel;
					EX.transform.position = EXPos;
					Instantiate (Missile, new Vector3 (transform.position.x + 50, Sel, 0.01f), Quaternion.identity);
					StartCoroutine (EXBS(1f));
				}
			}
		}

	}

	/// <summary>
	/// Shows the EX marker for T seconds through EXB, which Update copies to EX's active state.
	/// </summary>
	IEnumerator EXBS(float T){
		EXB = true;
		yield return new WaitForSeconds (T);
		EXB = false;
	}

	void OnCollisionEnter(Collision Col){

		if (Col.gameObject.tag == "Obstacal") {

			// Obstacles kill only under chalk types 3 and 4; under the others the collision is
			// ignored here.
			if (CanDie) {

				PlayerAnimator.SetBool ("Death", true);

				SphereShine.SetActive (false);

				gameObject.SetActive (false);

				if (CBT) {
					CB += 1;
				}

				CBT = false;

				Move = false;

				TryinToDrawALine.DoorOpen = false;
			}

		}

		// Spikes kill on a solid collision as well as on a trigger, whatever the chalk type.
		if (Col.gameObject.tag == "Spikes") {

			PlayerAnimator.SetBool ("Death", true);

			SphereShine.SetActive (false);

			gameObject.SetActive (false);

			if (CBT) {
				CB += 1;
			}

			CBT = false;

			Move = false;

			TryinToDrawALine.DoorOpen = false;

		}

	}

}
