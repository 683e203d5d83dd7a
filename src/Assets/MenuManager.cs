/*
 * Requests an interstitial ad on load, polls each frame until it is ready, then shows it; OpenGame
 * loads the Clouds scene.
 */
using UnityEngine;
using System.Collections;

public class MenuManager : MonoBehaviour {

	void Awake(){
		StartCoroutine(ShowAd());
	}

	IEnumerator ShowAd(){
		AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
		while(!AdMobAndroid.isInterstitalReady()) yield return null;
		AdMobAndroid.displayInterstital();
	}
	
	public void OpenGame(){
		Application.LoadLevel("Clouds");
	}
}
