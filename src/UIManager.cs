/*
 * Handles the editor's on-screen controls by ray-casting on each left-button release and branching
 * on the name of the object hit. It routes actions to BoardControl and SelectColor and runs a
 * save/load popup. ShowPopup builds a 5x2 grid of ten Slot objects when opened and destroys them
 * when closed, and popupType decides whether Ok saves or loads the slot in Slot.selectIdx. Start
 * paints the colour buttons from the palette and shows how many slots hold data.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIManager : MonoBehaviour {

	private GameObject slotResObj;
	public Camera cam;
	public static UIManager Instance = null;
	public GameObject[] colorsObj;
	public GameObject loadObj;
	public GameObject popupObj;
	public TextMesh popupTitleTxt;
	public List<GameObject> slots;
	public static int popupType;//0=load,1=save

	private bool showPopup;
	public bool ShowPopup{
		get{ return showPopup;}
		set{
			showPopup=value;
			popupObj.SetActive(value); 
	
			// Opening always rebuilds the slots, so each open labels them from whichever save keys
			// exist at that moment.
			if(value){
				CreateNewSlots();
			}else{
				DestroyAllSlots();
			}
		}
	}
	void DestroyAllSlots(){
		if (slots == null)
			return;
		for(int i =0 ;i <slots.Count;i++){
			Destroy(slots[i].gameObject);
		}
	}
	void CreateNewSlots(){

		slotResObj = Resources.Load ("obj/Slot") as GameObject;

		slots = new List<GameObject> ();
		int xCnt = 5;
		int yCnt = 2;
		int slotIdx = 0;

		// A 5x2 grid filled row by row, so slotIdx runs 0-9 to match save slots 0-9.
		for (int i = 0; i < yCnt; i++) {
			for (int j = 0; j < xCnt; j++) {
				Vector3 v = getSlotPos (j, i);
				GameObject go = Instantiate (slotResObj, Vector3.zero, Quaternion.identity)as GameObject ;
				go.transform.parent = transform;
				slots.Add (go);

				go.transform.localPosition=v;
				go.GetComponent<Slot> ().Init (slotIdx);
				slotIdx=slotIdx+1;

			}
		}		
		if (popupType == 0) {
			popupTitleTxt.text="LOAD";
		}else{
			popupTitleTxt.text="SAVE";
		}
	}

	Vector3 getSlotPos(int _x,int _y){

		float[] _y_set = new float[]{0.3f,0};
		float[] _x_set = new float[]{-0.6f,0.3f};

		float width = _x_set[1] - _x_set [0];
		// Spreads five columns across a width of 0.9 starting at -0.6, so column 2 lands at
		// 0.9/5*2-0.6 = -0.24; row 0 sits at y 0.3 and row 1 at 0.
		float px = width/5*_x+_x_set[0];
		float py = _y_set [_y];

		return new Vector3 (px, py, -0.3f);
	}
	// Use this for initialization
	void Start () {

		for (int i = 0; i < colorsObj.Length; i++) {
			SetMaterial ( colorsObj [i], AccessOption.color [i]);
		}	

		InvalidateSavedCount ();
	}

	void Awake(){
		if (Instance == null) {
			Instance = GetComponent<UIManager> ();
		}
		// Goes through the property rather than the field, so the popup object starts hidden.
		ShowPopup = false;
	}
	public void InvalidateSavedCount(){
		int cnt = AccessOption.GetSavedDataCount ();
		loadObj.GetComponent<TextMesh> ().text = string.Format ("load {0}/10", cnt);

	}

	void SetMaterial(GameObject go,Color color){
		go.renderer.material.SetColor ("_Color",color);
	}

	// Update is called once per frame
	void Update () {
		Ray ray = cam.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		if (Input.GetMouseButtonUp(0)) 
			if(Physics.Raycast(ray, out hit, 1000) ){
				string uiMessage =  hit.collider.gameObject.name;
				Debug.Log("uimessage : " +uiMessage);
				// The branches are tested in order with Contains, so a name that holds several
				// keywords takes the first matching branch; slot names have the form "slot,N" set
				// by Slot.Init.
				if(uiMessage.Contains("slot,")){
					Slot.selectIdx=hit.collider.gameObject.GetComponent<Slot>().idx;
				}else if(uiMessage.Contains("Ok")){
					if(popupType==1){ //save
						BoardControl.Instance.Save (Slot.selectIdx);
						ShowPopup = false;
					}else
					if(popupType==0){ //load
						// The popup closes before the empty-slot check, so choosing a slot without
						// data just closes the popup and loads nothing.
						ShowPopup = false;
						if (AccessOption.isNewSlot (Slot.selectIdx))
							return;
						BoardControl.Instance.Load (Slot.selectIdx);
					}
				}else if(uiMessage.Contains("Cancel")){
					ShowPopup = false;
				} else if(uiMessage.Contains("toggle")){
					SelectColor.Instance.Toggle ();
				}else if(uiMessage.Contains("build")){
					BoardControl.Instance.CreateMonoBlocks ();
				}else if(uiMessage.Contains("destroy")){
					BoardControl.Instance.DestroySelect ();
				}else if(uiMessage.Contains("save")){
					popupType = 1;
					ShowPopup = true;
				}else if(uiMessage.Contains("load")){
					popupType = 0;
					ShowPopup = true;
				}else if(uiMessage.Contains("new")){
					BoardControl.Instance.New ();
				}else if(uiMessage.Contains("quit")){
					Application.Quit();
				}else if(uiMessage.Contains("swipeAngleP")){
					BoardControl.Instance.angle += 30;
				}else if(uiMessage.Contains("swipeAngleM")){
					BoardControl.Instance.angle -= 30;
				}else if(uiMessage.Contains("zoomin")){
					BoardControl.Instance.zoom--;
				}else if(uiMessage.Contains("zoomout")){
					BoardControl.Instance.zoom++;
				}else if(uiMessage.Length<=2){
					int i = int.Parse(uiMessage);
					SelectColor.Instance.selectedColor = AccessOption.color[i];
					SelectColor.Instance.Toggle ();
				}
			}
		
	}
	
	public IEnumerator TakeSnapshot(int width, int height){

		yield return new WaitForSeconds (5.0f);
		var texture = new Texture2D(width, height, TextureFormat.RGB24, true);
		texture.ReadPixels(new Rect(0, 0, width, height), 0, 0);
	}
}
