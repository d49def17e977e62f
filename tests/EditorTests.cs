// Level editor, scene "LevelEditor", and user levels, scenes "Menu" and "LEVEL_USERS",
// and the progress, time-bonus, publish, tab and click-delay rules they rest on.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test sets the saved prefs and static fields it needs before Start opens the scene, then
/// drives frames with Do steps and checks scene objects, statics and prefs.
/// </summary>
public class EditorTests : GameTest
{
	/// <summary>
	/// LoadScene only records the scene, which loads at the end of the frame, so tests add a "wait
	/// 0.1" step after a press before reading this name.
	/// </summary>
	static string Scene { get { return SceneManager.GetActiveScene().name; } }
	/// <summary>
	/// The legacy results screen shows its numbers as GUIText, so they are compared as strings.
	/// </summary>
	static string Label(string name) { return Find(name).GetComponent<GUIText>().text; }
	/// <summary>
	/// Matches the whole name, so spawned copies are counted by their "(Clone)" name.
	/// </summary>
	static int Count(string name) { return Engine.SceneObjects().Count(g => g.name == name); }
	static string HelpImage { get { return Find("HelpImage").GetComponent<Image>().sprite.name; } }
	/// <summary>
	/// Reads the component's enabled flag, not interactable.
	/// </summary>
	static bool Enabled(string button) { return Find(button).GetComponent<Button>().enabled; }
	/// <summary>
	/// Reaches the legacy results screen through a contact between the finish line and the front
	/// wheel, unlike the "touch Finish BikeCollisionBody" step the other tests use.
	/// </summary>
	static void CrossFinishLine() { Engine.Contact(Find("Finishline"), Find("front wheel"), true); }

	/// <summary>
	/// Gives the centre of the texture's screen rect as an "x y" click target; a rect at x 100,
	/// width 50, y 20, height 40 gives "125 40".
	/// </summary>
	static string Mid(GUITexture t)
	{
		Rect r = t.GetScreenRect();
		return (r.x + r.width / 2) + " " + (r.y + r.height / 2);
	}

	/// <summary>
	/// Asks for page 1 with no size limit, so every saved level is searched for the code.
	/// </summary>
	static int Plays(string code) { return LevelServer.List(1, int.MaxValue).Find(l => l.code == code).plays; }

	// ---- a finished test drive and the progress rule ----

	[Fact]
	public void AFinishedTestDriveFromTheBoardAdvancesProgressAndPublishesTheLevel()
	{
		// The saved progress is 3 and level 3 is opened from the board, so finishing it should
		// raise progress to 4.
		PlayerPrefManager.setIntVal(PlayerPrefManager.Editor_levelsplayed, 3);
		PlayerPrefManager.setIntVal(PlayerPrefManager.totalScore, 700);
		// An earlier created code, so publishing should append "_" and the new code.
		PlayerPrefs.SetString("createulevels", "OLD1");
		SliderControlVertical.currentlevel_editor = 3;
		SliderControlVertical.levelboardopened = true;
		// The distance becomes the first line of the published data.
		Menu.lvldistance = 2;
		Start("LevelEditor");
		// At 1.4 s the complete page is not there yet; by 1.6 s it is.
		Do("touch Finish BikeCollisionBody", "wait 1.4");
		Assert.Null(GameObject.Find("LevelCompletePage"));
		Do("wait 0.2");
		Find("LevelCompletePage");
		Assert.Equal(4, PlayerPrefManager.getIntVal(PlayerPrefManager.Editor_levelsplayed, 1));
		Assert.False(SliderControlVertical.levelboardopened);
		// The editor's test drive leaves the total score alone, while each finished user level
		// adds to it.
		Assert.Equal(700, PlayerPrefManager.getIntVal(PlayerPrefManager.totalScore, 0));
		Assert.NotNull(GameObject.Find("EndEffect3(Clone)"));
		Find("PublishPopup");
		string code = Find("PublishedCode").GetComponent<Text>().text;
		Assert.Equal("OLD1_" + code, PlayerPrefs.GetString("createulevels"));
		// The data is the distance line, then one line per piece with its name and six numbers;
		// here the pieces stand at x 0, 5 and 10.
		Assert.Equal("2\nCurve90;0;0;0;0;0;0\nOne4CircleSmall;5;0;0;0;0;0\nBoxBiglThin;10;0;0;0;0;0", LevelServer.Get(code).data);
		NoExceptions();
	}

	/// <summary>
	/// Level 2 from the board with progress 3, and level 3 opened elsewhere, both leave progress at
	/// 3.
	/// </summary>
	[Theory]
	[InlineData(2, 3, true, 3)]
	[InlineData(3, 3, false, 3)]
	public void OnlyTheFurthestLevelOpenedFromTheBoardAdvancesEditorProgress(int current, int saved, bool fromBoard, int after)
	{
		PlayerPrefManager.setIntVal(PlayerPrefManager.Editor_levelsplayed, saved);
		SliderControlVertical.currentlevel_editor = current;
		SliderControlVertical.levelboardopened = fromBoard;
		Start("LevelEditor");
		Do("touch Finish BikeCollisionBody");
		Assert.Equal(after, PlayerPrefManager.getIntVal(PlayerPrefManager.Editor_levelsplayed, 1));
		// If progress changed, the current level follows it; otherwise it stays put, so the rows
		// expect 2 and 3.
		Assert.Equal(after != saved ? after : current, SliderControlVertical.currentlevel_editor);
	}

	[Fact]
	public void EachUserLevelFinishedAddsItsScoreToTheSavedTotalThatItsSummaryShows()
	{
		PlayerPrefManager.setIntVal(PlayerPrefManager.totalScore, 700);
		Start("LEVEL_USERS");
		int total = 700;
		for (int run = 0; run < 2; run++)
		{
			Do("touch Finish BikeCollisionBody", "wait 1.6");
			// The score is the number after the colon in the first summary line.
			int score = int.Parse(LevelEditorController.instance.summaryTxts[0].text.Split(':')[1]);
			// Each run must score between 100 and 499, so two runs from 700 end between 900 and
			// 1698.
			Assert.InRange(score, 100, 499);
			total += score;
			Assert.Equal(total, PlayerPrefManager.getIntVal(PlayerPrefManager.totalScore, 0));
			Assert.Equal("总得分 :   " + total, LevelEditorController.instance.summaryTxts[2].text);
			// Replay restarts the same level, so the second pass adds another score to the total.
			Do("press ReplayBtn", "wait 0.1");
		}
		// Finishing a user level publishes nothing.
		Assert.Equal("", PlayerPrefs.GetString("createulevels"));
		Assert.Null(GameObject.Find("PublishPopup"));
		NoExceptions();
	}

	// ---- a failed test drive ----

	[Fact]
	public void ACrashDuringATestDriveClearsTheBikeAndReturnsToEditing()
	{
		// Starts as if mid-drive, with the edit tools hidden as during a drive.
		MainView.nowinTestMode = true;
		Start("LevelEditor");
		Find("EditTools").SetActive(false);
		// During a drive, EditorBack keeps the editor scene open.
		Do("press EditorBack", "wait 0.1");
		Assert.Equal("LevelEditor", Scene);
		// A head hitting the ground removes the bike, ends test mode and brings back the tools,
		// with no fail page, although the failed flag is set.
		Do("touch HeadCollision Ground", "wait 0.1");
		Assert.Null(GameObject.Find("Bike"));
		Assert.False(MainView.nowinTestMode);
		Find("EditTools");
		Assert.Null(GameObject.Find("LevelFailPage"));
		Assert.True(GameController.isLevelFailed);
		// Once editing again, EditorBack leaves for the menu scene and opens its user-levels page.
		Do("press EditorBack", "wait 0.1");
		Assert.Equal("2StuntmasterMenu", Scene);
		Find("UserLevelsPage");
		NoExceptions();
	}

	[Fact]
	public void ACrashInAUserLevelOpensTheFailPopupAndKeepsTheBike()
	{
		Start("LEVEL_USERS");
		// In a user level the same crash opens the fail page instead and the bike stays.
		Do("touch HeadCollision Ground", "wait 0.1");
		Find("LevelFailPage");
		Find("Bike");
		Assert.True(GameController.isLevelFailed);
		NoExceptions();
	}

	// ---- the editor tutorial ----

	[Fact]
	public void TheTutorialDisablesButtonsShowsTheFirstHintAndTheFinishAdvancesIt()
	{
		Scenes.EditorTutorial = true;
		Start("LevelEditor");
		// At 0.9 s no hint is shown and the buttons are still on; by 1.1 s the tutorial has turned
		// them off.
		Do("wait 0.9");
		Assert.Null(GameObject.Find("HelpHolder"));
		Assert.True(Enabled("TestLevelBtn"));
		Do("wait 0.2");
		foreach (string b in new[] { "InventoryBtn", "SnapBtn", "ThemeBtn", "EndPointBtn", "TestLevelBtn", "ThemeObj" }) Assert.False(Enabled(b), b);
		foreach (string b in new[] { "ThemesBtn", "StartPointBtn", "InventoryObj" }) Assert.True(Enabled(b), b);
		Assert.Equal("Help1", HelpImage);
		// The first hint's arrow sits at (-579, 72) and is turned 180 degrees.
		Assert.Equal(new Vector3(-579, 72, 0), Find("HelpArrow").transform.localPosition);
		Assert.Equal(180f, Find("HelpArrow").transform.localEulerAngles.z, 1);
		// The inventory list scrolls until a second later.
		Assert.True(Find("InventoryList").GetComponent<ScrollRect>().enabled);
		Do("wait 1");
		Assert.False(Find("InventoryList").GetComponent<ScrollRect>().enabled);

		// In the tutorial the first finish touch only counts the hint step and hides the hint; the
		// second shows Help2 within 0.5 s.
		Do("touch Finish BikeCollisionBody");
		Assert.Equal(1, Tutorialhelp.Helpcount);
		Assert.Null(GameObject.Find("HelpHolder"));
		Do("touch Finish BikeCollisionBody", "wait 0.5");
		Assert.Equal("Help2", HelpImage);
		Assert.Equal(new Vector3(-401, 119, 0), Find("HelpImage").transform.localPosition);
		Assert.Null(GameObject.Find("HelpArrow"));
		// Two seconds on, the finish has neither completed the level nor published anything.
		Do("wait 2");
		Assert.False(LevelEditorController.isLevelCompleted);
		Assert.Null(GameObject.Find("LevelCompletePage"));
		Assert.Equal("", PlayerPrefs.GetString("createulevels"));
		NoExceptions();
	}

	[Fact]
	public void TheLaterHintsFollowTheirStepsAndOkLeavesForTheUserLevelsPage()
	{
		Scenes.EditorTutorial = true;
		Start("LevelEditor");
		// Brings the tutorial up to Help2 before the next step.
		Do("wait 1.1", "touch Finish BikeCollisionBody", "touch Finish BikeCollisionBody", "wait 0.6");
		Do("touch Finish BikeCollisionBody");
		Assert.Equal("Help2", HelpImage);
		Assert.Equal(new Vector3(-401, 119, 0), Find("HelpImage").transform.localPosition);
		// Reached through the tutorial's static object, since the arrow is not found by name here.
		Assert.Equal(Vector3.zero, Tutorialhelp.Obj.Arrow.transform.localPosition);
		// Help3 replaces Help2 between 0.4 s and 0.6 s after the touch.
		Do("touch Finish BikeCollisionBody", "wait 0.4");
		Assert.Equal("Help2", HelpImage);
		Do("wait 0.2");
		Assert.Equal("Help3", HelpImage);
		Assert.Equal(new Vector3(-383, 107, 0), Find("HelpImage").transform.localPosition);
		Do("touch Finish BikeCollisionBody", "wait 0.6");
		Assert.Equal("Help4", HelpImage);
		Assert.Equal(new Vector3(-383, 107, 0), Find("HelpImage").transform.localPosition);
		Do("touch Finish BikeCollisionBody", "wait 0.6");
		Assert.Equal("Help5", HelpImage);
		Assert.Equal(Vector3.zero, Find("HelpImage").transform.localPosition);
		// Help5 has no OK button yet.
		Assert.Null(GameObject.Find("HelpOk"));
		// The next touch hides the hint, and the one after shows Help7, whose OK button leaves the
		// editor.
		Do("touch Finish BikeCollisionBody");
		Assert.Null(GameObject.Find("HelpHolder"));
		Do("touch Finish BikeCollisionBody", "wait 0.6");
		Assert.Equal("Help7", HelpImage);
		Do("press HelpOk", "wait 0.1");
		// OK lands on the user-levels page, not the main menu page.
		Assert.Equal("2StuntmasterMenu", Scene);
		Find("UserLevelsPage");
		Assert.Null(GameObject.Find("MenuPage"));
	}

	// ---- the legacy results and publishing, and their rules ----

	[Fact]
	public void TheLegacyFinishScoresTheRunAndPublishAndShareCarryTheCode()
	{
		// Cash starts at 100 so the addition can be checked.
		PlayerPrefs.SetInt(gameEnum.Earnedcash, 100);
		Start("LevelEditor");
		CrossFinishLine();
		Do("wait 0.6");
		// Fireworks arrive over time: two by 0.6 s and three by 1.4 s.
		Assert.Equal(2, Count("FireworksEffect(Clone)"));
		Do("wait 0.8");
		Assert.Equal(3, Count("FireworksEffect(Clone)"));
		// The results panel starts off screen at x -1.5 and has slid to 0 by 3.1 s.
		Assert.Equal(-1.5f, Find("Levelcompleteobj").transform.position.x);
		Do("wait 1.7");
		Assert.Equal(0f, Find("Levelcompleteobj").transform.position.x);
		Assert.True(Find("Completecamera").GetComponent<Camera>().enabled);
		Assert.False(Find("Pause").GetComponent<GUITexture>().enabled);
		// A 3000 time bonus plus 1000 for the editor level gives 4000, and half of it is added to
		// the 100 cash: 2100.
		Assert.Equal("3000", Label("Timebonus"));
		Assert.Equal("4000", Label("Totallevelscore"));
		Assert.Equal("2100", Label("Cash"));
		Assert.Equal(2100, PlayerPrefs.GetInt(gameEnum.Earnedcash));

		// Waits out the results screen's start before the Fb click.
		Do("wait 3");
		Do("click " + At("Fb"), "wait 0.1");
		string code = Label("lvlcode");
		Assert.StartsWith("UL", code);
		// Nothing was saved before, so the list is the code alone with no separator.
		Assert.Equal(code, PlayerPrefs.GetString("createulevels"));
		// Start moves Share below the screen (y -1.5); the click goes where it is.
		Do("click " + At("Share"));
		// OpenURL logs "OpenURL " and the address through Debug.Log, so the share link lands in
		// Engine.Log.
		Assert.Contains("OpenURL http://game-site.example/share.html?code=" + code, Engine.Log);
		NoExceptions();
	}

	/// <summary>
	/// Distance 1 pays the bonus at 39 s but not at 40 or 61; distance 2 pays at 59 and 109 but not
	/// at 110; distance 3 pays at 233 but not at 240; distance 4 pays nothing.
	/// </summary>
	[Theory]
	[InlineData("LevelEditor", 1, 39, 3000)]
	[InlineData("LevelEditor", 1, 40, 1000)]
	[InlineData("LevelEditor", 1, 61, 1000)]
	[InlineData("LevelEditor", 2, 109, 3000)]
	[InlineData("LevelEditor", 2, 59, 3000)]
	[InlineData("LevelEditor", 2, 110, 1000)]
	[InlineData("LevelEditor", 3, 233, 3000)]
	[InlineData("LevelEditor", 3, 240, 1000)]
	[InlineData("LevelEditor", 4, 10, 0)]
	[InlineData("LEVEL_USERS", 1, 39, 3000)]
	[InlineData("LEVEL_USERS", 1, 40, 1000)]
	[InlineData("LEVEL_USERS", 2, 109, 3000)]
	[InlineData("LEVEL_USERS", 2, 59, 3000)]
	[InlineData("LEVEL_USERS", 3, 233, 3000)]
	[InlineData("LEVEL_USERS", 3, 54, 3000)]
	[InlineData("LEVEL_USERS", 4, 10, 0)]
	public void TheTimeBonusGoesToARunUnderTheDistancesLimit(string scene, int distance, int seconds, int bonus)
	{
		Menu.lvldistance = distance;
		Start(scene);
		CrossFinishLine();
		// Set after the finish is crossed and before the results are worked out at 3.2 s.
		Leveltarget.roundedRestSeconds = -seconds;
		Do("wait 3.2");
		Assert.Equal(bonus.ToString(), Label("Timebonus"));
		// The base is 1000 in the editor and 1500 in user levels; a user level with the 3000 bonus
		// totals 4500 and earns 2250 cash.
		int total = (scene == "LevelEditor" ? 1000 : 1500) + bonus;
		Assert.Equal(total.ToString(), Label("Totallevelscore"));
		Assert.Equal(total / 2, PlayerPrefs.GetInt(gameEnum.Earnedcash));
	}

	[Fact]
	public void PublishingWithTheTermsOffSavesNothingUntilTheyAreAcceptedAgain()
	{
		Start("LevelEditor");
		CrossFinishLine();
		Do("wait 6.5");
		// The first click turns the terms off, shown by the Deselect texture.
		Do("click " + At("Selectbutton"));
		Assert.Equal("Deselect", Find("Selectbutton").GetComponent<GUITexture>().texture.name);
		// With the terms off, Fb gives no code and saves nothing; turning them back on lets the
		// next Fb publish.
		Do("click " + At("Fb"), "wait 0.1");
		Assert.Equal("", Label("lvlcode"));
		Assert.Equal("", PlayerPrefs.GetString("createulevels"));
		Do("click " + At("Selectbutton"));
		Assert.Equal("Select", Find("Selectbutton").GetComponent<GUITexture>().texture.name);
		Do("click " + At("Fb"), "wait 0.1");
		Assert.NotEqual("", Label("lvlcode"));
		Assert.Equal(Label("lvlcode"), PlayerPrefs.GetString("createulevels"));
		NoExceptions();
	}

	/// <summary>
	/// Checks the editing state: results off screen without its component, setup at x -1000, main
	/// camera and Pause on, Next hidden, all three flags cleared and the tools back.
	/// </summary>
	static void AssertBackToEditing()
	{
		Assert.Equal(-1.5f, Find("Levelcompleteobj").transform.position.x);
		Assert.Null(Find("Levelcompleteobj").GetComponent<Levelcomplete>());
		Assert.Equal(-1000f, Find("Levelcompletesetup").transform.position.x);
		Assert.True(Find("Camera").GetComponent<Camera>().enabled);
		Assert.False(Find("Completecamera").GetComponent<Camera>().enabled);
		Assert.False(Find("Next").GetComponent<GUITexture>().enabled);
		Assert.True(Find("Pause").GetComponent<GUITexture>().enabled);
		Assert.False(MainView.nowinTestMode || BodyTriggerCs.Islevelcompleted || BodyTriggerCs.EditorlevelComplete);
		Find("EditTools");
	}

	[Fact]
	public void NextReturnsToEditingAndReplayDrivesAgain()
	{
		MainView.nowinTestMode = true;
		Start("LevelEditor");
		CrossFinishLine();
		Do("wait 6.5");
		Do("click " + At("Next"), "wait 0.1");
		AssertBackToEditing();
		// Next ended test mode, so the second drive sets it again.
		MainView.nowinTestMode = true;
		CrossFinishLine();
		Do("wait 6.5");
		Assert.NotNull(Find("Levelcompleteobj").GetComponent<Levelcomplete>());
		// Replay keeps the scene and stays in test mode instead of going back to editing.
		Do("click " + At("Replay"), "wait 0.1");
		Assert.Equal(-1.5f, Find("Levelcompleteobj").transform.position.x);
		Assert.Null(Find("Levelcompleteobj").GetComponent<Levelcomplete>());
		Assert.True(Find("Camera").GetComponent<Camera>().enabled);
		Assert.True(Find("Pause").GetComponent<GUITexture>().enabled);
		Assert.True(MainView.nowinTestMode);
		Assert.False(BodyTriggerCs.Islevelcompleted || BodyTriggerCs.EditorlevelComplete);
		Assert.Equal("LevelEditor", Scene);
		NoExceptions();
	}

	[Fact]
	public void AReplayedDriveKeepsTheResultsSizeAndTheShorterTime()
	{
		// A screen size other than the default, so the results layout must come out the same after
		// a replay.
		Engine.SetScreen(1920, 1080);
		Start("LevelEditor");
		CrossFinishLine();
		Leveltarget.roundedRestSeconds = -70;
		Do("wait 6.5");
		Rect inset = Find("Next").GetComponent<GUITexture>().pixelInset;
		Do("click " + At("Replay"), "wait 0.1");
		CrossFinishLine();
		Leveltarget.roundedRestSeconds = -125;
		Do("wait 6.5");
		Assert.Equal(inset, Find("Next").GetComponent<GUITexture>().pixelInset);
		// The 70 s first run shows as "1 : 10"; the longer 125 s replay does not replace it.
		Assert.Contains(Engine.Drawn, d => d.StartsWith("label \"1 : 10\""));
		NoExceptions();
	}

	[Fact]
	public void CreateNewReopensTheEditorThroughTheMenuAndHomeStaysInTheMenu()
	{
		Start("LevelEditor");
		CrossFinishLine();
		Do("wait 6.5");
		// Create New loads the editor again, clears Iscreatenew and removes the results component,
		// but the completed flag stays set.
		Do("click " + At("Createnew"), "wait 0.1");
		Assert.Equal("LevelEditor", Scene);
		Assert.False(Menu.Iscreatenew);
		Assert.Null(Find("Levelcompleteobj").GetComponent<Levelcomplete>());
		Assert.True(BodyTriggerCs.Islevelcompleted);
		CrossFinishLine();
		Do("wait 6.5");
		// Home goes to the menu and clears both completion flags.
		Do("click " + At("Home"), "wait 0.1");
		Assert.Equal("Menu", Scene);
		Assert.False(BodyTriggerCs.Islevelcompleted || BodyTriggerCs.EditorlevelComplete);
		NoExceptions();
	}

	// ---- the user-levels popup and the tab rules ----

	[Fact]
	public void ATabListsTheServerLevelsFromItsNumberAndATilePlaysItsLevel()
	{
		string code = LevelServer.Save("Ann", "2\nCurve90;1;2;0;0;0;0\nBoxBiglThin;5;0;0;0;0;45");
		// The code is "UL" and a number, and each tab holds 100 codes from 1001; UL1234 gives
		// (1234 - 1001) / 100 + 1 = tab 3.
		int tab = (int.Parse(code.Substring(2)) - 1001) / 100 + 1;
		Start("Menu");
		Do("click " + At("Userlevels"), "wait 2.1");
		// Only five tabs show at once, so later tabs need the next group.
		if (tab > 5) Do("click " + At("nextDownTabs"), "wait 2.1");
		Do("click " + At("downTab" + tab), "wait 0.1");
		Tile[] tiles = Find("LevelBoard").GetComponentsInChildren<Tile>();
		// The first tile of tab 3 would read UL1201.
		Assert.Equal("LEVEL CODE: UL" + (1001 + (tab - 1) * 100), tiles[0].levelName.text);
		Tile mine = tiles.Single(t => t.levelName.text == "LEVEL CODE: " + code);
		Assert.Equal("Ann", mine.playerName.text);
		Assert.Equal("Plays: 0", mine.playedCount.text);

		// Clicks the centre of the tile's play button.
		Do("click " + Mid(mine.playBtn), "wait 0.1");
		Assert.Equal("LEVEL_USERS", Scene);
		Transform[] pieces = Find("LevelHolder").transform.Cast<Transform>().ToArray();
		Assert.Equal(new[] { "Curve90", "BoxBiglThin" }, pieces.Select(p => p.name));
		// Each piece's second and third numbers become its position and the last its z rotation;
		// the data's first line sets the distance.
		Assert.Equal(new Vector3(1, 2, 0), pieces[0].position);
		Assert.Equal(45f, pieces[1].eulerAngles.z, 1);
		Assert.Equal(2, Menu.lvldistance);
		// Playing from a tile raises the play count from 0 to 1 and saves the code as the
		// downloaded list.
		Assert.Equal(1, Plays(code));
		Assert.Equal(code, PlayerPrefs.GetString("ulevels"));
		NoExceptions();
	}

	[Fact]
	public void TabsWaitTwoSecondsAfterAnyPressAndTheTabGroupsSlide()
	{
		LevelServer.Save("Ann", "1");
		Start("Menu");
		// A click at 1.8 s is ignored; at 2.1 s it opens the board.
		Do("click " + At("Userlevels"), "wait 1.8");
		Do("click " + At("downTab1"));
		Assert.False(SliderControlVertical.levelboardopened);
		Do("wait 0.3");
		Do("click " + At("downTab1"));
		Assert.True(SliderControlVertical.levelboardopened);

		Do("click " + At("nextDownTabs"), "wait 1");
		// One second after each group button, the two groups have slid to the checked x positions.
		Assert.Equal(-1f, Find("Group1").transform.position.x, 3);
		Assert.Equal(0.1282493f, Find("Group2").transform.position.x, 4);
		Do("click " + At("prevDownTabs"), "wait 1");
		Assert.Equal(0.1282493f, Find("Group1").transform.position.x, 4);
		Assert.Equal(1.19058f, Find("Group2").transform.position.x, 4);

		// Closing slides the popup down to y -1.5 and the menu buttons back to 0.
		Do("click " + At("uselvlpopupclose"), "wait 0.6");
		Assert.False(Menu_Vallavex.InUserlvlActive);
		Assert.Equal(-1.5f, Find("Userlvlpopup").transform.position.y, 3);
		Assert.Equal(0f, Find("Menubuttons").transform.position.y, 3);
		NoExceptions();
	}

	// ---- created and downloaded level rows ----

	[Fact]
	public void CreatedRowsComeFromTheSavedCodesAndATapPlaysThatLevel()
	{
		string first = LevelServer.Save("Bo", "1\nCurve90;0;0;0;0;0;0");
		string second = LevelServer.Save("Bo", "3\nOne4CircleSmall;7;0;0;0;0;0");
		// The leading "ab" part is no code, so two rows come out, named tile2 and tile3.
		PlayerPrefs.SetString("createulevels", "ab_" + first + "_" + second);
		Start("Menu");
		Do("click " + At("Userlevels"), "wait 0.6");
		Do("click " + At("create"), "wait 0.6");
		Assert.Equal(0f, Find("Createpopup").transform.position.y, 3);
		Assert.Equal(new[] { "tile2", "tile3" }, Find("CreatedRows").transform.Cast<Transform>().Select(t => t.name));
		Assert.Equal(first, Label("tile2"));
		// The third tile stands at 0.01 + 2 / 5.3, about 0.3874.
		Assert.Equal(0.01f + 2 / 5.3f, Find("tile3").transform.position.x, 4);
		Assert.NotNull(Find("tile3").GetComponent<prevCreated>());

		Do("click " + At("tile3"), "wait 0.1");
		Assert.Equal("LEVEL_USERS", Scene);
		Assert.Equal("One4CircleSmall", Find("LevelHolder").transform.Cast<Transform>().Single().name);
		Assert.Equal(3, Menu.lvldistance);
		// Playing from a created row counts a play for that level.
		Assert.Equal(1, Plays(second));
		NoExceptions();
	}

	[Fact]
	public void DownloadedRowsSkipAnEmptyCodeAndATapPlaysOne()
	{
		string code = LevelServer.Save("Cy", "1\nBoxBiglThin;2;0;0;0;0;0");
		// The empty part before the underscore is skipped, leaving one row named tile2.
		PlayerPrefs.SetString("ulevels", "_" + code);
		Start("Menu");
		Do("click " + At("Userlevels"), "wait 0.6");
		Do("click " + At("Download"), "wait 0.6");
		Assert.Equal(0f, Find("Downloadpopup").transform.position.y, 3);
		Assert.Equal(1, Find("DownloadedRows").transform.Cast<Transform>().Count());
		Assert.Equal(code, Label("tile2"));
		Assert.NotNull(Find("tile2").GetComponent<prevDonloaded>());
		Do("click " + At("tile2"), "wait 0.1");
		Assert.Equal("LEVEL_USERS", Scene);
		Assert.Equal("BoxBiglThin", Find("LevelHolder").transform.Cast<Transform>().Single().name);
		// Replaying from the pause menu rebuilds the same single piece.
		Do("press PauseBtn", "press PauseReplay", "wait 0.1");
		Assert.Equal("BoxBiglThin", Find("LevelHolder").transform.Cast<Transform>().Single().name);
		NoExceptions();
	}

	// ---- a finished user level and the click delay ----

	[Fact]
	public void AFinishedUserLevelShowsFireworksThenItsResultsAndNextMovesOn()
	{
		PlayerPrefs.SetInt(gameEnum.Earnedcash, 100);
		Start("LEVEL_USERS");
		// A score of 1 is drawn as "10" and adds 10: 1500 + 3000 + 10 = 4510, and 100 + 4510 / 2 =
		// 2355 cash.
		Motorcycle_Controller.score = 1;
		CrossFinishLine();
		Do("wait 0.6");
		Assert.Equal(2, Count("FireworksEffect(Clone)"));
		Do("wait 2.6");
		Assert.Equal(0f, Find("Levelcompleteobj").transform.position.x);
		Assert.NotNull(Find("Levelcompleteobj").GetComponent<Level_User>());
		Assert.Equal("3000", Label("Timebonus"));
		Assert.Equal("4510", Label("Totallevelscore"));
		Assert.Equal("2355", Label("Cash"));
		Assert.Contains(Engine.Drawn, d => d.StartsWith("label \"10\""));

		Do("wait 3");
		// Next clears the complete flag and moves on to level 2's scene.
		Do("click " + At("Next"), "wait 0.1");
		Assert.False(Menu.islevelcomplete);
		Assert.Equal(2, Menu.Levelnumber);
		Assert.Equal("LEVEL2", Scene);
		NoExceptions();
	}

	[Fact]
	public void DailyModeShowsTheFinishTime()
	{
		Menu.Isdialymode = true;
		Start("LEVEL_USERS");
		CrossFinishLine();
		// 75 s shows as "1 : 15" beside the Time texture; 1500 plus a 1000 bonus gives 2500, half
		// of it as cash.
		Leveltarget.roundedRestSeconds = -75;
		Do("wait 3.2");
		Assert.Contains(Engine.Drawn, d => d.StartsWith("label \"1 : 15\""));
		Assert.Contains(Engine.Drawn, d => d.StartsWith("texture [Time]"));
		Assert.Equal("2500", Label("Totallevelscore"));
		Assert.Equal(1250, PlayerPrefs.GetInt(gameEnum.Earnedcash));
		NoExceptions();
	}

	[Fact]
	public void UserLevelResultsIgnoreClicksForThreeSecondsThenReplayAndHomeWork()
	{
		Start("LEVEL_USERS");
		CrossFinishLine();
		// At 5.8 s after the finish, Home is still ignored; 0.3 s later Replay is taken and
		// removes the results.
		Do("wait 5.8");
		Do("click " + At("Home"));
		Assert.Equal("LEVEL_USERS", Scene);
		Assert.NotNull(Find("Levelcompleteobj").GetComponent<Level_User>());
		Do("wait 0.3");
		Do("click " + At("Replay"), "wait 0.1");
		Assert.Equal("LEVEL_USERS", Scene);
		Assert.Equal(-1.5f, Find("Levelcompleteobj").transform.position.x);
		Assert.Null(Find("Levelcompleteobj").GetComponent<Level_User>());
		CrossFinishLine();
		// After a second finish, Home works once the delay is over.
		Do("wait 6.2");
		Do("click " + At("Home"), "wait 0.1");
		Assert.Equal("Menu", Scene);
		NoExceptions();
	}
}
