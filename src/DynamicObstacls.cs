/*
 * Gives a level obstacle one of three per-frame behaviours chosen by OB, measured against the
 * object tagged Player: mode 1 swaps to B2 and stands upright within 3 units, mode 2 sets the
 * Apple "Eaten" flag within 6, mode 3 slides 0.3 units left each frame. Its collider becomes a
 * trigger under chalk types 1, 2 and 5, letting the player pass through.
 */
using UnityEngine;

public class DynamicObstacls : MonoBehaviour {
	public int OB = 1;
	public Material B1;
	public Material B2;
	public GameObject Trap;
	private GameObject Player;
	private int Distance;
	public Animator Apple;
	private float SP;
	private GameObject Blast;

	// Use this for initialization
	void Start () {
		Apple.SetBool ("Eaten", false);
	}
	
	// Update is called once per frame
	void Update () {

		Blast = Resources.Load<GameObject>("Blast");

		Player = GameObject.FindWithTag ("Player");
		// Once the player has died there is none to measure from.
		if (Player == null) {
			return;
		}

		// Horizontal distance only, rounded to whole units; e.g. 3.4 apart rounds to 3 and counts
		// as near in mode 1.
		Distance = Mathf.Abs(Mathf.RoundToInt (Player.transform.position.x - transform.position.x));

		if (OB == 1) {

			if (Distance <= 3) {
				renderer.material = B2;
				transform.eulerAngles = new Vector3 (0f, 0f, 0f);
			} else {
				renderer.material = B1;
				transform.eulerAngles = new Vector3 (0f, 0f, 90f);
			}

		} else if (OB == 2) {

			if (Distance <= 6) {
				Apple.SetBool ("Eaten", true);
			}

		} else if (OB == 3) { 

			SP = -0.3f;
			transform.Translate (SP, 0, 0);
		}

		if (TryinToDrawALine.ChalkType == 1) {
			collider.isTrigger = true;
		} else if (TryinToDrawALine.ChalkType == 2) {
			collider.isTrigger = true;
		} else if (TryinToDrawALine.ChalkType == 3) {
			collider.isTrigger = false;
		} else if (TryinToDrawALine.ChalkType == 4) {
			collider.isTrigger = false;
		} else if (TryinToDrawALine.ChalkType == 5) {
			collider.isTrigger = true;
		}

	}

	void OnTriggerEnter(Collider Col){

		if (Col.gameObject.tag == "Player") {
		
			// Types 2 and 5 destroy Trap and leave a Blast at this position; type 1 passes through
			// without either.
			if (TryinToDrawALine.ChalkType == 2 || TryinToDrawALine.ChalkType == 5) {
				Destroy (Trap);
				Instantiate (Blast, new Vector3 (transform.position.x, transform.position.y, 0.01f), Quaternion.identity);
			}

		}
	}
}
