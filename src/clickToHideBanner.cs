/*
 * Finds the AdmobVNTIS component at start and hides its banner whenever this object is clicked.
 */
using UnityEngine;

public class clickToHideBanner : MonoBehaviour {

	private AdmobVNTIS myAdmob;
	// Use this for initialization
	void Start () {
		myAdmob = (AdmobVNTIS) GameObject.Find ("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}
	void OnMouseDown(){
		myAdmob.hideBanner ();
	}
}
