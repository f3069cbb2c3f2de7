/*
 * On click, sets the AdmobVNTIS banner margins to 0.3 and 0.3, using the component found at start.
 */
using UnityEngine;

public class clickToShowMargin : MonoBehaviour {
	
	private AdmobVNTIS myAdmob;
	// Use this for initialization
	void Start () {
		myAdmob = (AdmobVNTIS) GameObject.Find ("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}
	void OnMouseDown(){
		myAdmob.setMargins (0.3f,0.3f);
	}
}
