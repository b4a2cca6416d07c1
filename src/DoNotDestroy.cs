using UnityEngine;

/// <summary>
/// Keeps this object alive across scene loads, which matter here because the game reloads its scene
/// on play and restart. Each reload builds the scene's copy again; that copy removes itself, so only
/// the first one is kept.
/// </summary>
public class DoNotDestroy : MonoBehaviour {
	public static DoNotDestroy Kept;
	
	void Start () {
		if (Kept != null) {
			Destroy (this.gameObject);
			return;
		}
		Kept = this;
		DontDestroyOnLoad (this.gameObject);
	}

}
