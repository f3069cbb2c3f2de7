/*
 * On click, shows the AdmobVNTIS banner and prints 30% of the screen width and height in this
 * object's GUIText.
 */
using UnityEngine;

public class clickToShowBanner : MonoBehaviour {
	
	private AdmobVNTIS myAdmob;
	// Use this for initialization
	void Start () {
		myAdmob = (AdmobVNTIS) GameObject.Find ("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}
	void OnMouseDown(){
		myAdmob.showBanner ();
		guiText.text = 0.3*Screen.width + " "+ 0.3*Screen.height ;
	}
}
