/*
 * Plays this object's audio at load when music is on, then each frame sets its volume to 0.8 or 0
 * from the Music flag.
 */
using UnityEngine;

public class Volume : MonoBehaviour {
	void Start () {
		if (TryinToDrawALine.Music) {
			audio.Play ();
			audio.volume = 0.8f;
		}
	}
    void Awake() {
    }
	// Update is called once per frame
	void Update () {
		if (!TryinToDrawALine.Music) {
			audio.volume = 0;
		}
		if (TryinToDrawALine.Music) {
			audio.volume = 0.8f;
		}
	}
}
