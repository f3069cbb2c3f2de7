/*
 * Holds the shared settings and storage for the block editor: a colour palette indexed by colour
 * number, the board's size and block spacing, and save slots kept in PlayerPrefs. SaveData turns a
 * block list into JSON and stores it under the key from GetFileName, and LoadData reads that key
 * back into a list. isNewSlot and GetSavedDataCount check the same keys, so all four rely on
 * GetFileName's naming.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using JsonFx.Json;

public static class AccessOption {
	/// <summary>
	/// Palette indexed by the colour number that blocks store and that colour buttons carry in
	/// their names, so its order has to stay fixed.
	/// </summary>
	public static Color[] color = new Color[]{
		new Color (243/255f, 195/255f, 62/255f,1),// y
		new Color (203/255f, 90/255f, 42/255f,1),//o
		new Color (206/255f, 56/255f, 41/255f,1),//r
		new Color (208/255f, 85/255f, 144/255f,1),//p
		new Color (35/255f, 97/255f, 162/255f,1),//b
		new Color (53/255f, 116/255f, 43/255f,1),//g
		new Color (157/255f, 179/255f, 50/255f,1),
		new Color (83/255f, 33/255f, 19/255f,1), //brown
		new Color (199/255f, 113/255f, 68/255f,1),//cord
		new Color (0,0,0), //black
		new Color (1,1,1,1), //white
		new Color (77/255f, 80/255f, 85/255f,1), //gray
	};

	public static Vector2 BOARD_SIZE = new Vector2 (15, 15);
	public static float BLOCK_GAP = 0.06f;

	public static void SaveData(List<BlockInfo> blocks,int idx=0){
		string json = JsonWriter.Serialize (blocks);
		Debug.Log ("json : " + json);
		string fileName = GetFileName(idx);

		PlayerPrefs.SetString (fileName, json);

	}
	public static List<BlockInfo> LoadData(int idx){
		string fileName = GetFileName(idx);
		string json = PlayerPrefs.GetString (fileName, null);
		var lists = JsonReader.Deserialize<BlockInfo[]>(json);

		Debug.Log ("lists.count : " + lists.Length);

		return lists.OfType<BlockInfo> ().ToList ();
	}
	public static string GetFileName(int idx){
		// Slot 0 maps to the key "save" with no suffix, and slot 3 maps to "save3".
		string suffix = idx == 0 ? string.Empty : idx.ToString ();
		return string.Format ("save{0}", suffix);
	}

	public static bool isNewSlot(int idx){
		return !PlayerPrefs.HasKey (GetFileName (idx));
	}
	public static int GetSavedDataCount(){
		int cnt = 0;
		// Counts only slots 0 to 9, which matches the ten slots the popup offers.
		for (int i = 0; i < 10; i++) {
			if (PlayerPrefs.HasKey (GetFileName (i)))
				cnt++;
		}
		return cnt;
	}
}

public class BlockInfo{
	public int type;
	public int x;
	public int y;
	public int z;
	public int idx;
}
