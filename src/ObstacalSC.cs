using UnityEngine;

/// <summary>
/// Holds Player and Dis but has no behaviour.
/// </summary>
public class ObstacalSC : MonoBehaviour {

	private GameObject Player;
	private int Dis;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
