using UnityEngine;

/// <summary>
/// Keeps the sprite on the player's x and 0.08 units below its y every frame.
/// </summary>
public class HeroScript : MonoBehaviour {
	public GameObject Player;

	private Vector3 POS;

	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {

		POS = transform.position;

		POS.y = Player.transform.position.y - 0.08f;
		POS.x = Player.transform.position.x;

		transform.position = POS;
	
	}
}
