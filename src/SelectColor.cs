/*
 * Slides a colour-picker panel between an off and an on local position and shows the chosen colour
 * on a swatch object. Setting show starts the matching scroll coroutine, and Toggle flips it.
 * Setting selectedColor repaints the swatch. The first instance becomes the static Instance that
 * UIManager calls.
 */
using System.Collections;
using UnityEngine;

public class SelectColor : MonoBehaviour {
	public Vector3 onStatusVec;
	public Vector3 offStatusVec;
	public GameObject currentColor;
	public static SelectColor Instance;
	private bool _show=false;
	private Color _selectedColor;
	public Color selectedColor{
		get{return _selectedColor;}
		set{ 
			SetMaterial(currentColor,value);
			_selectedColor = value;
		}
	}
	public bool show{
		get{return _show;}
		set{
			if(value){
				OnScroll ();
			}else{
				DisableScroll ();
			}
			_show = value;
		}
	}
	void Awake(){
		if (Instance == null) {
			Instance = GetComponent<SelectColor> ();
		}
		selectedColor = AccessOption.color [0];
	}
	public void Toggle(){
		show = !show;
	}
	void OnScroll(){
		StartCoroutine ("ScrollDown");
	}
	void DisableScroll(){
		StartCoroutine ("ScrollUp");
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Moves down one unit per second from the off height and clamps at the on height, so the loop
	/// stops exactly there; x and z stay at the off values throughout.
	/// </summary>
	IEnumerator ScrollDown(){
		float y = offStatusVec.y;
		do {
			float amount = Time.deltaTime ;
			if (y-amount <= onStatusVec.y) {
				y = onStatusVec.y;
			}else{
				y -= amount;
			}
			transform.localPosition=new Vector3(offStatusVec.x,y,offStatusVec.z);
			yield return null;
		} while (y > onStatusVec.y);
	}
	IEnumerator ScrollUp(){
		float y = onStatusVec.y;
		do {
			float amount = Time.deltaTime;
			if (y+amount >= offStatusVec.y) {
				y = offStatusVec.y;
			}else
				y +=  amount ;
			transform.localPosition=new Vector3(offStatusVec.x,y,offStatusVec.z);
			yield return null;
		} while (y < offStatusVec.y);
	}

	void SetMaterial(GameObject go,Color color){
		go.renderer.material.SetColor ("_Color", color);
	}
}
