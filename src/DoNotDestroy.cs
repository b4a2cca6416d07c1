using UnityEngine;

/// <summary>
/// Keeps this object alive across scene loads, which matter here because the game reloads its scene
/// on play and restart.
/// </summary>
public class DoNotDestroy : MonoBehaviour {
	
	void Start () {
		DontDestroyOnLoad (this.gameObject);
	}

}
