/*
 * On click, applies two AdmobVNTIS layout rules, align left and centre vertically, passing a count
 * of two to match the array.
 */
using UnityEngine;

public class clickToShowRules : MonoBehaviour {
	
	private AdmobVNTIS myAdmob;
	// Use this for initialization
	void Start () {
		myAdmob = (AdmobVNTIS) GameObject.Find ("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}
	void OnMouseDown(){
		AdmobVNTIS.Rules[] rules = {AdmobVNTIS.Rules.ALIGN_PARENT_LEFT,AdmobVNTIS.Rules.CENTER_VERTICAL};
		myAdmob.setRules (rules, 2);
	}
}
