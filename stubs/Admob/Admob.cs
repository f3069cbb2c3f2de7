// Stand-in for the advert plug-in: each call writes what it would show and serves no advert.
using System.Linq;
using UnityEngine;

public class AdmobVNTIS : MonoBehaviour {
	public enum Rules { ALIGN_PARENT_BOTTOM, ALIGN_PARENT_LEFT, CENTER_VERTICAL }

	public void showBanner() { Debug.Log("advert: banner shown"); }
	public void hideBanner() { Debug.Log("advert: banner hidden"); }
	public void setMargins(float x, float y) { Debug.Log("advert: margins " + x + " " + y); }
	public void setRules(Rules[] rules, int count) {
		Debug.Log("advert: rules " + string.Join(" ", rules.Take(count)));
	}
}

public class AdmobVNTIS_Interstitial : MonoBehaviour {
	public void showInterstitial() { Debug.Log("advert: interstitial shown by " + GetType().Name); }
}

public class AdmobMIRETRA_Interstitial : AdmobVNTIS_Interstitial { }
