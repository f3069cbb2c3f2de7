/*
 * Drives the game only through Program's BuildScene, Play and Describe, then checks the status
 * line, colours read off brick materials and console output caught around clicks. The constructor
 * points PlayerPrefs at a fresh temp file and rebuilds the scene, and Dispose deletes that file,
 * so saves never carry from one test to the next.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job, through the scene that the start builds; the engine holds one scene, so the
// tests of this class run one at a time, each with saves of its own.
public class GameTests : IDisposable {
	public GameTests() {
		PlayerPrefs.file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
		Program.BuildScene();
	}
	public void Dispose() { File.Delete(PlayerPrefs.file); }

	static void Play(params string[] names) {
		// The click's name is the assert message, so a failure shows which name wasn't on screen.
		foreach (string name in names) Assert.True(Program.Play(name), name);
	}
	static string Logged(params string[] names) {
		TextWriter output = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		Play(names);
		Console.SetOut(output);
		return log.ToString();
	}
	static Color Shown(string brick) {
		return GameObject.Find(brick).GetComponent<LegoControl>().matObjs[0].renderer.material.GetColor("_Color");
	}

	[Fact]
	public void StartShowsAnEmptyBoard() {
		Assert.Equal("bricks 225 [] colour 0 fov 60 turn 0 | load 0/10", Program.Describe());
		Assert.NotNull(GameObject.Find("14,14,0"));
		Assert.Null(GameObject.Find("Ok"));
	}

	[Fact]
	public void ClickingABrickSelectsItAndAgainLetsItGo() {
		// Per these asserts an unselected brick shows color[5]; a second click lets it go, and
		// picking another brick lets the first go, while a zoom keeps the second selected.
		Color plain = AccessOption.color[5];
		Play("7,7,0");
		Assert.NotEqual(plain, Shown("7,7,0"));
		Play("7,7,0");
		Assert.Equal(plain, Shown("7,7,0"));
		Play("7,7,0", "3,3,0", "zoomin");
		Assert.Equal(plain, Shown("7,7,0"));
		Assert.NotEqual(plain, Shown("3,3,0"));
	}

	[Fact]
	public void PaletteScrollsAndPicksAColour() {
		SelectColor palette = SelectColor.Instance;
		Play("toggle");
		Assert.Equal(palette.onStatusVec.y, palette.transform.localPosition.y);
		Play("4");
		Assert.Equal(AccessOption.color[4], palette.currentColor.renderer.material.GetColor("_Color"));
		Assert.Equal(palette.offStatusVec.y, palette.transform.localPosition.y);
	}

	[Fact]
	public void BuildStacksOnTheSelection() {
		Play("build");
		Assert.StartsWith("bricks 225 []", Program.Describe());
		Play("7,7,0", "toggle", "2", "build", "build");
		// Build with nothing selected adds nothing; with colour 2 picked, two builds stack 7,7,1
		// and 7,7,2, and selecting 7,7,0 again and building leaves the count at 227.
		Assert.StartsWith("bricks 227 [7,7,1=2 7,7,2=2] colour 2", Program.Describe());
		Play("7,7,0", "build");
		Assert.StartsWith("bricks 227 [7,7,1=2 7,7,2=2]", Program.Describe());
	}

	[Fact]
	public void DestroyRemovesColouredBricksOnly() {
		Play("7,7,0", "build", "build", "destroy", "7,7,0", "destroy");
		// Of the two destroys only 7,7,2 goes; the base 7,7,0 stays, so slot 1 saves one brick at
		// z 1.
		Assert.StartsWith("bricks 226 [7,7,1=0]", Program.Describe());
		Play("save", "slot,1", "Ok");
		Assert.Equal(1, AccessOption.LoadData(1).Single().z);
	}

	[Fact]
	public void NewEmptiesTheBoard() {
		Play("7,7,0", "build", "new");
		Assert.StartsWith("bricks 225 []", Program.Describe());
	}

	[Fact]
	public void SaveAndLoadThroughThePopup() {
		Play("7,7,0", "toggle", "2", "build", "save", "slot,3");
		// Ten empty slots show "." each; the count rises from 0/10 to 1/10 after the save.
		Assert.EndsWith("| load 0/10 | SAVE: . . . . . . . . . .", Program.Describe());
		Play("Ok");
		Assert.Equal("bricks 226 [7,7,1=2] colour 2 fov 60 turn 0 | load 1/10", Program.Describe());
		Play("new", "load", "slot,3", "Ok");
		Assert.StartsWith("bricks 226 [7,7,1=2]", Program.Describe());
		// Rebuilding keeps the PlayerPrefs file, so slot 3 still loads, and loading empty slot 5
		// leaves the board unchanged.
		Program.BuildScene();
		Play("load", "slot,3", "Ok");
		Assert.StartsWith("bricks 226 [7,7,1=2]", Program.Describe());
		Play("load", "slot,5", "Ok");
		Assert.StartsWith("bricks 226 [7,7,1=2]", Program.Describe());
		Play("save", "Cancel");
		Assert.Null(GameObject.Find("slot,0"));
		Assert.Null(GameObject.Find("Ok"));
	}

	[Fact]
	public void EveryFifthSaveOrLoadShowsTheAdvert() {
		// Four saves or loads show no interstitial and the fifth does, through
		// AdmobMIRETRA_Interstitial.
		Assert.DoesNotContain("interstitial", Logged("save", "Ok", "save", "Ok", "load", "Ok", "load", "Ok"));
		Assert.Contains("interstitial shown by AdmobMIRETRA_Interstitial", Logged("load", "Ok"));
	}

	[Fact]
	public void BoardTurnsAndZooms() {
		Play("swipeAngleP");
		Assert.Contains("fov 60 turn 30 |", Program.Describe());
		Play("swipeAngleM", "zoomin");
		// Each swipe turns blockHome 30 degrees and each zoom step changes the field of view by 1.
		Assert.Contains("fov 59 turn 0 |", Program.Describe());
		Play("zoomout");
		Assert.Contains("fov 60 turn 0 |", Program.Describe());
	}

	[Fact]
	public void QuitEndsTheLoop() {
		StringReader input = new StringReader("quit\nnew\n");
		Console.SetIn(input);
		Program.Main();
		// Main must stop right after "quit", so "new" is still unread.
		Assert.Equal("new", input.ReadLine());
	}

	[Fact]
	public void AdvertDemoButtonsReachThePlugIn() {
		string log = Logged("showBanner", "hideBanner", "margins", "marginsAlign", "rules", "interstitial");
		Assert.Equal(new[] { "banner shown", "banner hidden", "margins 0.3 0.3", "margins 0.1 0", "rules ALIGN_PARENT_BOTTOM",
			"rules ALIGN_PARENT_LEFT CENTER_VERTICAL", "interstitial shown by AdmobVNTIS_Interstitial" },
			log.Split('\n').Where(l => l.StartsWith("advert: ")).Select(l => l.Substring(8).Trim()));
		Assert.Equal("240 180", GameObject.Find("showBanner").GetComponent<GUIText>().text);
	}

	[Fact]
	public void SlotsAreNamedAndCountedAndAnEmptySaveLoadsNothing() {
		Assert.Equal("save", AccessOption.GetFileName(0));
		Assert.Equal("save3", AccessOption.GetFileName(3));
		// Saving an empty board still fills slots 0 and 9, giving load 2/10, and loading empty
		// slot 0 keeps the built brick.
		Play("save", "slot,0", "Ok", "save", "slot,9", "Ok", "7,7,0", "build", "load", "slot,0", "Ok");
		Assert.StartsWith("bricks 226 [7,7,1=0] colour 0 fov 60 turn 0 | load 2/10", Program.Describe());
	}
}
