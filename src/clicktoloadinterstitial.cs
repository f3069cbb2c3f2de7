/*
 * Finds the AdmobVNTIS_Interstitial component on AdmobVNTISInterstitialObject at start and shows
 * its interstitial when this object is clicked.
 */
using UnityEngine;

public class clicktoloadinterstitial : MonoBehaviour {
	private AdmobVNTIS_Interstitial myAdmob;

	// Use this for initialization
	void Start () {
		myAdmob = (AdmobVNTIS_Interstitial) GameObject.Find ("AdmobVNTISInterstitialObject").GetComponent("AdmobVNTIS_Interstitial");
	}
	void OnMouseDown(){
		myAdmob.showInterstitial ();
	}

}
