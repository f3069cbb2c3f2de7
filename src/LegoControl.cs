/*
 * Drives one placed block. Init records the block's grid coordinates, names the object after them,
 * positions it on the board and tints every material object with its palette colour. While the
 * block is selected, Update pulses the colour's brightness each frame. Toggling selection off, or
 * calling OnLooseFocus, restores the plain palette colour.
 */
using UnityEngine;

public class LegoControl : MonoBehaviour {

	public const int EMPTY = 0;
	public const int COLOR = 1;

	public int type;
	public GameObject[] matObjs;
	public int x;
	public int y;
	public int z;
	public int idx;

	private bool isSelected;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (isSelected) {
			Color c = AccessOption.color[idx];
			// PingPong over 0.5 gives 0 to 0.5, so brightness swings between 0.5 and 1.0 times the
			// palette colour.
			float f = Mathf.PingPong(Time.time,0.5f)+0.5f;
			ChangeColor(new Color(c.r*f,c.g*f,c.b*f,c.a));
		}
	}

	public void Init(int _idx,Vector3 pos, int _type){
		x = (int)pos.x;
		y = (int)pos.y;
		z = (int)pos.z;

		// The name is built from x, y and z, so those are set first.
		ApplyName ();

		idx = _idx;
		type = _type;
		ApplyPos (pos);

		Color c = AccessOption.color [idx];

		ChangeColor (c );
	}
	
	void ApplyPos(Vector3 pos){

		Vector2 bSize = AccessOption.BOARD_SIZE;
		float gap =  AccessOption.BLOCK_GAP;

		// Grid x and y are centred on the board and scaled by the gap, grid y becomes world z, and
		// the layer z becomes height; for example, x=0 on a 15-wide board gives (0-7.5)*0.06 =
		// -0.45.
		transform.localPosition = new Vector3 ((pos.x-bSize.x/2)*gap, pos.z*0.08f, (pos.y-bSize.y/2)*gap);
	}

	void ChangeColor(Color color){
		for(int i =0 ; i<matObjs.Length;i++){
			matObjs[i].renderer.material.SetColor("_Color",color);
		}
	}
	void ApplyName(){
		name = string.Format ("{0},{1},{2}", x, y, z);
	}
	public void OnSelect(){
		Debug.Log ("i on selct : " + name);
		isSelected = !isSelected;
		if (!isSelected) {
			OnLooseFocus ();
		}
	}
	public void OnLooseFocus(){
		isSelected = false;
		Color c = AccessOption.color [idx];
		ChangeColor (new Color (c.r,c.g,c.b,1));
	}

}
