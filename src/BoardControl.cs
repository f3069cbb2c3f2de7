/*
 * Maintains a board of block objects under blockHome, lets the player select them by clicking,
 * stacks coloured blocks on the selection, and saves or loads the placed blocks through
 * AccessOption. Start fills the board with a grid of EMPTY-type blocks sized by
 * AccessOption.BOARD_SIZE. Load rebuilds that grid, then adds the stored blocks on top. Changing
 * angle or zoom starts a coroutine that turns blockHome or changes the camera's field of view by
 * one unit per frame. Save and Load share one counter, and every fifth call shows an interstitial.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class BoardControl : MonoBehaviour 
{
	private AdmobMIRETRA_Interstitial interstitial;	
	/// <summary>
	/// Assigned in Awake only while still null, so the first BoardControl to wake keeps it.
	/// </summary>
	public static BoardControl Instance;
	public List<GameObject> blocks;
	public GameObject blockHome;
	public Camera cam;
	private float _angle;
	private float _zoom;
	private LegoControl prevSelect;
	
	/// <summary>
	/// Pre-incremented in Save and Load, so the 5th, 10th, 15th combined call shows the
	/// interstitial.
	/// </summary>
	private int saveLoadCount;

	public float angle 
	{
		get { return _angle; }
		set { 
			// The setter animates only the difference; going from 10 to 40 runs 30 frames of +1
			// degree.
			RaiseAngle(value - _angle); 
			_angle = value; 
		}
	}

	public float zoom
	{
		get { return _zoom; }
		set {
			RaiseZoom(value - _zoom);
			_zoom = value;
		}
	}

	// Use this for initialization
	void Awake () 
	{
		interstitial = (AdmobMIRETRA_Interstitial) GameObject.Find("AdmobMIRETRAInterstitialObject").GetComponent("AdmobMIRETRA_Interstitial");		
		// The field is still 0 here, so the difference is 0 and the coroutine does no steps.
		angle = 0;

		if(Instance == null) {
			Instance = GetComponent<BoardControl>();
		}
	}

	// Use this for initialization
	void Start () 
	{
		CreateBlocks();
	}
	
	// Update is called once per frame
	void Update () 
	{
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if(Input.GetMouseButtonUp(0)) {
			if(Physics.Raycast(ray, out hit, 1000f)) {
				string hitMessage = hit.collider.gameObject.name;
				// Clicks are ignored while a popup is open. Only objects named as comma-separated
				// coordinates can be selected.
				if(UIManager.Instance.ShowPopup) return;
				if( !hitMessage.Contains(",")) return;
				Debug.Log("message : " + hitMessage);
				// Clicking the block that is already selected skips OnLooseFocus and only calls
				// OnSelect again.
				if(prevSelect != null && prevSelect.name != hitMessage)
					prevSelect.OnLooseFocus();

				LegoControl lego = blockHome.transform.Find(hitMessage).gameObject.GetComponent<LegoControl>();
				lego.OnSelect();
				prevSelect = lego;
			}
		}
	}

	public void DestroySelect()
	{
		if(prevSelect != null) {
			// Blocks from the base grid are never destroyed this way.
			if(prevSelect.type == LegoControl.EMPTY) return;
			Destroy( prevSelect.gameObject);
			prevSelect = null;
		}
	}

	public void Load(int idx = 0)
	{
		if(++saveLoadCount % 5 == 0) {
			interstitial.showInterstitial();
		}
		List<BlockInfo> infos = AccessOption.LoadData(idx);
		// When nothing is stored, the method returns before CreateBlocks, so the current board
		// stays as it is.
		if(infos.Count == 0) return;
		
		CreateBlocks();
		
		for(int j= 0; j<infos.Count; j++)
		{
			int px = infos[j].x;
			int py = infos[j].y;
			int pz = infos[j].z;
			int pidx = infos[j].idx;

			GameObject prefabBlock = Resources.Load("block/Lego") as GameObject;
			GameObject newBlock = Instantiate(prefabBlock, Vector3.zero, Quaternion.identity) as GameObject;
			newBlock.transform.parent = blockHome.transform;
			newBlock.transform.localEulerAngles = new Vector3(0,0,0);
			// Every loaded block is created as COLOR, whatever type was saved.
			newBlock.GetComponent<LegoControl>().Init(pidx, new Vector3(px, py, pz), LegoControl.COLOR);
			blocks.Add(newBlock);
		}
	}

	public void New()
	{
		CreateBlocks();
	}



	public void Save(int idx = 0)
	{
        if (++saveLoadCount % 5 == 0)
        {
			interstitial.showInterstitial();
        }
		List<BlockInfo> infos = new List<BlockInfo>();
		for(int i=0; i<blocks.Count; i++)
		{
			if(blocks[i] == null) continue;
			if(blocks[i].GetComponent<LegoControl>().type == LegoControl.EMPTY) continue;
			BlockInfo info = new BlockInfo();
			LegoControl lego = blocks[i].GetComponent<LegoControl>();
			info.x = lego.x;
			info.y = lego.y;
			info.z = lego.z;
			info.type = lego.type;
			info.idx = lego.idx;	
			infos.Add(info);
		}
		AccessOption.SaveData(infos, idx);
		UIManager.Instance.InvalidateSavedCount();
	}


	public void CreateMonoBlocks()
	{
		Color color = SelectColor.Instance.selectedColor;
		if(prevSelect == null) return;
		int x = prevSelect.x;
		int y = prevSelect.y;
		int z = prevSelect.z;
		int cidx = 0;
		for(int i=0; i< AccessOption.color.Length; i++)
		{
			// If the selected colour is not in the table, cidx stays 0.
			if(AccessOption.color[i] == color)
			{
				cidx = i;
				break;
			}
		}

		// The new block goes one step up in z; a selection at 2,3,0 checks for "2,3,1" and does
		// nothing if that block exists.
		if(hasBlock(string.Format("{0},{1},{2}",x,y,z+1))) return;

		GameObject prefabBlock = Resources.Load("block/Lego") as GameObject;
		GameObject newBlock = Instantiate(prefabBlock, Vector3.zero, Quaternion.identity) as GameObject;
		newBlock.transform.parent = blockHome.transform;
		newBlock.transform.localEulerAngles = new Vector3(0,0,0);
		newBlock.GetComponent<LegoControl>().Init(cidx, new Vector3(x,y,z+1), LegoControl.COLOR);
		blocks.Add(newBlock);

		// Focus moves to the new block, so repeated calls stack a column upward.
		prevSelect.OnLooseFocus();
		prevSelect = newBlock.GetComponent<LegoControl>();
		prevSelect.OnSelect();
	}

	private bool hasBlock(string name)
	{
		Transform t = blockHome.transform.Find(name);
		if(t == null) return false;
		return true;
	}


	private void CreateBlocks()
	{
		RemoveBlocks();
		Vector2 size = AccessOption.BOARD_SIZE;
		// BOARD_SIZE components are truncated to ints, so 8.9 gives 8 columns.
		for(int i=0; i< (int)size.x; i ++)
		{
			for(int j=0; j<(int)size.y; j++)
			{
				GameObject prefabBlock = Resources.Load("block/Lego") as GameObject;
				GameObject newBlock = Instantiate(prefabBlock, Vector3.zero, Quaternion.identity) as GameObject;
				newBlock.transform.parent = blockHome.transform;
				newBlock.transform.localEulerAngles = new Vector3(0,0,0);
				newBlock.GetComponent<LegoControl>().Init(5, new Vector3(i, j, 0), LegoControl.EMPTY);
				blocks.Add(newBlock);
			}
		}
	}
	private void RemoveBlocks()
	{
		for(int i=0; i<blocks.Count; i++)
		{
			Destroy(blocks[i]);
		}
	}
	
	private void RaiseZoom(float p)
	{
		StartCoroutine(ToZoom(p));
	}

	private void RaiseAngle(float p)
	{
		StartCoroutine(ToAngle(p));
	}

	IEnumerator ToZoom(float p)
	{
		// The loop runs ceil(|p|) times; p = -2.5 gives three steps of -1.
		for(int i=0; i< Mathf.Abs(p); i++)
		{
			cam.fieldOfView += Mathf.Sign(p);
			yield return null;
		}
	}
	
	IEnumerator ToAngle(float p)
	{
		for(int i=0; i< Mathf.Abs(p); i++)
		{
			blockHome.transform.Rotate(0, 1 * Mathf.Sign(p), 0);			
			yield return null;
		}
	}



}
