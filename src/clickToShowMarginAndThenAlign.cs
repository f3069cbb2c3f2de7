/*
 * On click, sets the AdmobVNTIS margins to 0.1 and 0, then applies one rule that aligns the banner
 * to the parent's bottom, with a count matching the one-rule array.
 */
using UnityEngine;

public class clickToShowMarginAndThenAlign : MonoBehaviour {
	
	private AdmobVNTIS myAdmob;
	// Use this for initialization
	void Start () {
		myAdmob = (AdmobVNTIS) GameObject.Find ("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}
	void OnMouseDown(){
		myAdmob.setMargins (0.1f,0);
		AdmobVNTIS.Rules[] rules = {AdmobVNTIS.Rules.ALIGN_PARENT_BOTTOM};
		myAdmob.setRules (rules,1);
	}
}
