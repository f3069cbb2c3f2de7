/*
 * Represents one save-slot button in the popup. Init labels it with a one-based number, shows
 * whether its save key exists, and registers it in a shared array of ten. Update blinks the
 * background alpha of the slot whose idx equals the static selectIdx and holds every other slot at
 * a fixed faint alpha.
 */
using UnityEngine;

public class Slot : MonoBehaviour {
	public GameObject bgObj;
	public static int selectIdx;
	static private Slot[] slots = null;
	public TextMesh title;
	public TextMesh inner;
	private static float ALPHA = 55/255f;
	public int idx;
	public bool locked;

	static void SetSlot(int _idx,Slot slot){
		if (slots == null) 
			slots = new Slot[10];
		
		slots [_idx] = slot;
	}
	static Slot GetSlot(int _idx){
		return slots [_idx];
	}
	static void GetSlot(){
	}
	// Use this for initialization
	void Start () {
	
	}
	
	public void Init(int _idx){
		bool isNewSlot = AccessOption.isNewSlot ( _idx);

		name = string.Format ("slot,{0}", _idx);
		title.text = (_idx + 1).ToString ();
		if(isNewSlot){
			inner.text = ".";
		}else{
			inner.text = "data";
		}
		SetSlot (_idx,this);
		idx = _idx;
	}
	// Update is called once per frame
	void Update () {
		if (selectIdx==idx && slots != null && slots[idx] != null) {
			// PingPong over 1 fades the alpha from 0 to 1 and back, one second each way.
			SetAlpha(Mathf.PingPong (Time.time, 1));
		} else{
			SetAlpha(ALPHA);
		}	
	}
	void SetAlpha(float f){
		Color prevColor = GetColor ();
		bgObj.renderer.material.SetColor ("_Color", new Color(prevColor.r,prevColor.g,prevColor.b,f));
	}
	Color GetColor(){
		return bgObj.renderer.material.GetColor ("_Color");
	}
}
