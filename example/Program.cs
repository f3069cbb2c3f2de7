// The start: a console program that plays the engine's part. It builds the scene that the game's
// scripts expect, then each line typed names an object to click; after each click it runs frames
// until no coroutine runs and prints one line of what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Prints the screen before the first read and after every line, even one naming nothing on
	/// screen; the loop stops at end of input or once Engine.quit is set, as Application.Quit does.
	/// </summary>
	public static void Main() {
		BuildScene();
		Console.WriteLine(Describe());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			// Trimming lets a line with stray spaces still match, since Find compares names
			// exactly.
			if (!Play(line.Trim()))
				Console.WriteLine(line.Trim() + " is not on screen");
			Console.WriteLine(Describe());
		}
	}

	static GameObject Make(string name, GameObject parent, params Type[] types) {
		GameObject go = new GameObject(name, types);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	public static void BuildScene() {
		// Reset destroys the last scene and clears coroutines, the click and the quit flag, so the
		// tests can rebuild before each case.
		Engine.Reset();
		Make("AdmobMIRETRAInterstitialObject", null, typeof(AdmobMIRETRA_Interstitial));
		Make("AdmobVNTISObject", null, typeof(AdmobVNTIS));
		Make("AdmobVNTISInterstitialObject", null, typeof(AdmobVNTIS_Interstitial));
		Camera cam = Make("camera", null, typeof(Camera)).GetComponent<Camera>();

		GameObject lego = Make("Lego", null, typeof(LegoControl), typeof(Collider));
		// Instantiate remaps matObjs in each copy to that copy's own brick child, whose Material
		// is copied too, so bricks keep separate colours.
		lego.GetComponent<LegoControl>().matObjs = new[] { Make("brick", lego, typeof(Renderer)) };
		// Resources.Add takes the template out of the scene, so neither Find nor the frame loop
		// sees it.
		Resources.Add("block/Lego", lego);
		GameObject slotObj = Make("Slot", null, typeof(Slot), typeof(Collider));
		Slot slot = slotObj.GetComponent<Slot>();
		slot.bgObj = Make("bg", slotObj, typeof(Renderer));
		slot.title = Make("title", slotObj, typeof(TextMesh)).GetComponent<TextMesh>();
		slot.inner = Make("inner", slotObj, typeof(TextMesh)).GetComponent<TextMesh>();
		Resources.Add("obj/Slot", slotObj);

		GameObject boardObj = Make("board", null, typeof(BoardControl));
		BoardControl board = boardObj.GetComponent<BoardControl>();
		board.cam = cam;
		board.blocks = new List<GameObject>();
		board.blockHome = Make("blockHome", boardObj);

		UIManager ui = Make("ui", null, typeof(UIManager)).GetComponent<UIManager>();
		ui.cam = cam;
		// Ok and Cancel sit under popupObj, so while it is inactive Find, and so a click, misses
		// them.
		ui.popupObj = Make("popup", null);
		Make("Ok", ui.popupObj, typeof(Collider));
		Make("Cancel", ui.popupObj, typeof(Collider));
		ui.popupTitleTxt = Make("popupTitleTxt", ui.popupObj, typeof(TextMesh)).GetComponent<TextMesh>();
		ui.loadObj = Make("load", null, typeof(Collider), typeof(TextMesh));
		ui.slots = new List<GameObject>();
		SelectColor palette = Make("palette", null, typeof(SelectColor)).GetComponent<SelectColor>();
		palette.currentColor = Make("currentColor", null, typeof(Renderer));
		palette.onStatusVec = new Vector3(0, 0, 0);
		palette.offStatusVec = new Vector3(0, 1, 0);
		palette.transform.localPosition = palette.offStatusVec;
		// Colour buttons are named "0" to "11", so typing "4" picks colour 4.
		ui.colorsObj = Enumerable.Range(0, 12).Select(i => Make(i.ToString(), palette.gameObject, typeof(Collider), typeof(Renderer))).ToArray();

		// These carry no behaviour, so a click sends them no OnMouseDown; another behaviour's
		// Update can only notice it through Input.GetMouseButtonUp and Physics.Raycast, which
		// report the clicked object for one frame.
		foreach (string name in new[] { "toggle", "build", "destroy", "save", "new", "quit", "swipeAngleP", "swipeAngleM", "zoomin", "zoomout" })
			Make(name, null, typeof(Collider));
		Make("showBanner", null, typeof(Collider), typeof(GUIText), typeof(clickToShowBanner));
		Make("hideBanner", null, typeof(Collider), typeof(clickToHideBanner));
		Make("margins", null, typeof(Collider), typeof(clickToShowMargin));
		Make("marginsAlign", null, typeof(Collider), typeof(clickToShowMarginAndThenAlign));
		Make("rules", null, typeof(Collider), typeof(clickToShowRules));
		Make("interstitial", null, typeof(Collider), typeof(clicktoloadinterstitial));
		RunFrames();
	}

	static void RunFrames() {
		// At least one frame always runs, so Update sees the click; more run while a coroutine
		// waits, each adding 0.02 to Time.time, so WaitForSeconds(1) takes about 50 frames.
		do Engine.Frame(); while (Engine.Running);
	}

	// Clicks the named object and runs frames until no coroutine runs; false when it is not on screen.
	public static bool Play(string name) {
		if (!Engine.Click(name)) return false;
		RunFrames();
		return true;
	}

	public static string Describe() {
		BoardControl board = BoardControl.Instance;
		// Destroyed entries drop out here, since a destroyed object compares equal to null.
		List<LegoControl> bricks = board.blocks.Where(b => b != null).Select(b => b.GetComponent<LegoControl>()).ToList();
		// The bracket lists only COLOR bricks as name=idx, and colour is the selected colour's
		// index in AccessOption.color, or -1 if it is missing.
		string line = string.Format("bricks {0} [{1}] colour {2} fov {3} turn {4} | {5}", bricks.Count,
			string.Join(" ", bricks.Where(b => b.type == LegoControl.COLOR).Select(b => b.name + "=" + b.idx)),
			Array.IndexOf(AccessOption.color, SelectColor.Instance.selectedColor), board.cam.fieldOfView,
			board.blockHome.transform.localEulerAngles.y, UIManager.Instance.loadObj.GetComponent<TextMesh>().text);
		if (UIManager.Instance.ShowPopup)
			line += " | " + UIManager.Instance.popupTitleTxt.text + ": "
				+ string.Join(" ", UIManager.Instance.slots.Select(s => s.GetComponent<Slot>().inner.text));
		return line;
	}
}
