using UnityEngine;
using System.Collections;



/// <summary>
/// Destroys its own GameObject DestroyTime seconds after Start.
/// </summary>
public class DistructionScript : MonoBehaviour {
		

	public float DestroyTime;

	// Use this for initialization
	void Start () {
		StartCoroutine (DestroyIt (DestroyTime));
	}
	
	// Update is called once per frame
	void Update () {

	}


	IEnumerator DestroyIt(float T){

		yield return new WaitForSeconds (T);
		Destroy (gameObject);
	}
}
