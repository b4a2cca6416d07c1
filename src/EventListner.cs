/*
 * Turns left mouse clicks on Button-tagged colliders into a call of the coroutine named by that
 * button, and holds those coroutines. Most of them flip static flags on TryinToDrawALine or
 * CubeScript, and TryinToDrawALine's Update shows those flags in the scene. Play reloads the scene
 * instead, and the new copy starts with the flags already set.
 */
using UnityEngine;
using System.Collections;
using ChartboostSDK;

public class EventListner : MonoBehaviour
{
	

	#region Coroutine Actions
	/// <summary>
	/// StartCoroutine with a string looks up an IEnumerator method on this component by name, so a
	/// button's methodName must match one of the methods below exactly, case included.
	/// </summary>
	public void CallEvent (string methodName)
	{
		StartCoroutine (methodName);
	}

	IEnumerator ShowLog ()
	{
		Debug.Log ("Hey it works");
		yield return null;
	}

	IEnumerator Restart ()
	{
		// Sets the state that makes TryinToDrawALine.OnGUI draw its pause menu, and a time scale
		// of 0 also stops scaled timers such as WaitForSeconds.
		TryinToDrawALine.Paused = true;
		Time.timeScale = 0f;
		yield return null;
	}

	IEnumerator Play ()
	{
		// While the exit prompt is up, a click here only dismisses the prompt instead of starting
		// the game.
		if (!TryinToDrawALine.Exiting) {
			TryinToDrawALine.DoorOpen = true;
			CubeScript.Open = true;
			Application.LoadLevel (Application.loadedLevel);
		} else {
			TryinToDrawALine.Exiting = false;
		}
		yield return null;
	}

	IEnumerator Instructions ()
	{
		if (!TryinToDrawALine.Exiting) {
			TryinToDrawALine.Instruction = !TryinToDrawALine.Instruction;
		} else {
			TryinToDrawALine.Exiting = false;
		}
		yield return null;
	}

	IEnumerator Options ()
	{
		TryinToDrawALine.Options = !TryinToDrawALine.Options;
		yield return null;
	}

	IEnumerator MusicT ()
	{
		TryinToDrawALine.Music = !TryinToDrawALine.Music;
		yield return null;
	}

	IEnumerator CreditsT ()
	{
		TryinToDrawALine.CreditsBool = !TryinToDrawALine.CreditsBool;
		yield return null;
	}

	IEnumerator Exit ()
	{
		TryinToDrawALine.Exiting = !TryinToDrawALine.Exiting;
		yield return null;
	}

	IEnumerator ExitYes ()
	{
		Application.Quit ();
		yield return null;
	}

	IEnumerator MoreGames ()
	{
		// If nothing is cached yet, this only requests the page, so a later tap can show it.
		if (CBExternal.hasMoreApps (CBLocation.Default)) {
			CBExternal.showMoreApps (CBLocation.Default);
		} else {
			CBExternal.cacheMoreApps (CBLocation.Default);
		}
		yield return null;
	}

	IEnumerator ShareF ()
	{
		Application.OpenURL("https://www.facebook.com/melvavel");
		yield return null;
	}

	IEnumerator ShareT ()
	{
		Application.OpenURL("https://twitter.com/melvavel");
		yield return null;
	}

	IEnumerator ShareG ()
	{
		Application.OpenURL("https://plus.google.com/000000000000000000000/about");
		yield return null;
	}


	#endregion

	#region Main
	void Update ()
	{
		UserInput ();
	}

	void UserInput ()
	{
		if (Input.GetMouseButtonDown (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			// Only the nearest hit counts, so a button behind another collider cannot be clicked.
			if (Physics.Raycast (ray, out hit) && hit.collider.tag == Literals.TAG_BUTTON) {
				string methodName = hit.collider.GetComponent<Button> ().methodName;
				if (methodName != string.Empty) {
					CallEvent (methodName);
				} else {
					Debug.Log ("Please assign methodname to button!");
				}
			}
		}
	}
	#endregion

}
