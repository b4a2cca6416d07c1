using UnityEngine;

/// <summary>
/// Sits on each menu button. EventListner starts the coroutine named by methodName when the button is
/// tapped; it starts empty, as the editor leaves an unset string, so an unassigned button only logs.
/// </summary>
public class Button : MonoBehaviour {
	public string methodName = string.Empty;
}
