/*
 * Starts the Chartboost and Heyzap ad SDKs, then draws four test buttons; two show an
 * interstitial, the other two only log their names.
 */
using UnityEngine;

public class MyDemo : MonoBehaviour
{

	void Start ()
	{

		ChartboostSDK.CBExternal.init();
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);

	}
void OnGUI() {

		if (GUI.Button (new Rect (10, 10, 100, 50),"Chartboost")) {

			Debug.Log("Chartboost");
			// Chartboost is initialised again before each interstitial request.
			ChartboostSDK.CBExternal.init();
			ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);					// Loads and displays an interstitial ad

		}

		if (GUI.Button (new Rect (10, 70, 100, 50),"Heyzap")) {

			Debug.Log("Heyzap");
			HZInterstitialAd.show("default");					// Loads and displays an interstitial ad

		}

		if (GUI.Button (new Rect (10, 130, 100, 50),"Adcolony")) {

			Debug.Log("Adcolony");

		}

		if (GUI.Button (new Rect (10, 190, 100, 50),"Tapdaq")) {

			Debug.Log("Tapdaq");

		}

	}
}
