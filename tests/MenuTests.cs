// BikeMaster menu, scene "2StuntmasterMenu", with the tile lock, bike lock, fee and feed rules.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest, IDisposable
{
	/// <summary>
	/// Holds the feed addresses for Dispose to put back after each test, since several tests point
	/// them at temporary files.
	/// </summary>
	static readonly string menuFeed = Scenes.MenuFeed, newMenuFeed = Scenes.NewMenuFeed;

	// Scenes lives outside the game's assembly, so GameTest does not restore its feed addresses.
	public void Dispose() { Scenes.MenuFeed = menuFeed; Scenes.NewMenuFeed = newMenuFeed; }

	static string Scene() { return SceneManager.GetActiveScene().name; }
	/// <summary>
	/// Counts scene objects with exactly this name.
	/// </summary>
	static int Count(string name) { return Engine.SceneObjects().FindAll(g => g.name == name).Count; }
	/// <summary>
	/// Level numbers start at 1, so level n is button n − 1 in the list.
	/// </summary>
	static LevelSObject Tile(int level) { return LevelButtonsCreator_BM.mee.lvlButtons[level - 1]; }
	/// <summary>
	/// Invokes the button's onClick directly, bypassing pointer input, then advances one frame
	/// before the caller checks the page.
	/// </summary>
	static void Tap(LevelSObject tile) { tile.GetComponent<Button>().onClick.Invoke(); Player.Wait(Player.FrameTime); }
	static Vector3 CameraAt() { return Camera.main.transform.position; }
	/// <summary>
	/// XMLManager.instance holds whatever the feeds have set.
	/// </summary>
	static XMLManager Feeds() { return XMLManager.instance; }

	static void OpenUpgradePage(int level)
	{
		// Opens the menu, goes to level selection and taps this level's tile, which opens the
		// upgrade page when the tile is unlocked.
		Start("2StuntmasterMenu");
		Do("press PlayBtnMenu");
		Tap(Tile(level));
	}

	static string TempFile(string name, string text)
	{
		// Every file goes into one temp folder and replaces any earlier file of the same name, so
		// tests can reuse names.
		string dir = Path.Combine(Path.GetTempPath(), "menutests");
		Directory.CreateDirectory(dir);
		string path = Path.Combine(dir, name);
		File.WriteAllText(path, text);
		return path;
	}

	static string Png(string name, int width, int height)
	{
		// Creates the file, then overwrites it with a blank texture of this size encoded as PNG;
		// the feed tests read that size back from the loaded banner.
		string path = TempFile(name, "");
		File.WriteAllBytes(path, new Texture2D(width, height).EncodeToPNG());
		return path;
	}

	[Fact]
	public void TheMenuOpensWithItsTweensAndLeadsToSettingsAndClose()
	{
		Start("2StuntmasterMenu");
		// At 1.1 s PlayPanel is still left of 0 and at 1.45 s SettingsPanel still right of it; by
		// 2.45 s both are at 0 and the logo is at full scale.
		Do("wait 1.1");
		Assert.True(Find("PlayPanel").transform.position.x < 0);
		Do("wait 0.35");
		Assert.True(Find("SettingsPanel").transform.position.x > 0);
		Do("wait 1");
		Assert.Equal(0f, Find("PlayPanel").transform.position.x, 3);
		Assert.Equal(0f, Find("SettingsPanel").transform.position.x, 3);
		Assert.Equal(1f, Find("Logo").transform.localScale.x, 3);

		// Settings replaces the menu page; reopening the menu and pressing close leaves it closed.
		Do("press SettingsBtn");
		Find("SettingsPage");
		Assert.Null(GameObject.Find("MenuPage"));
		Menu_BikeMaster.instance.Open();
		Do("press CloseMenuBtn");
		Assert.Null(GameObject.Find("MenuPage"));
		NoExceptions();
	}

	[Fact]
	public void PlayAndWorldsOpenLevelSelectionWorldsChoosingWorldOne()
	{
		// A stale world 2 is set first; the Worlds button picks world 1, whose tiles use Theme0.
		SelectWorld_BM.selectedWorld = 2;
		Start("2StuntmasterMenu");
		Do("press WorldsBtn");
		Assert.Equal(1, SelectWorld_BM.selectedWorld);
		Find("LevelSelectionPage");
		Assert.Null(GameObject.Find("MenuPage"));
		Assert.Equal("Theme0", Tile(1).GetComponent<Image>().sprite.name);
		NoExceptions();
	}

	[Fact]
	public void LevelSelectionLocksPastTheSavedCountAndAnOpenTileOpensTheUpgradePage()
	{
		// With 3 levels unlocked, tiles 1 to 3 have isLock 0 and no lock image while tile 4 has
		// both; 15 buttons are listed while 14 objects are named LevelTile(Clone).
		PlayerPrefManager.setIntVal(PlayerPrefManager.levels_Wa_Unlocked, 3);
		Start("2StuntmasterMenu");
		Do("press PlayBtnMenu");
		Assert.Equal(15, LevelButtonsCreator_BM.mee.lvlButtons.Count);
		Assert.Equal(14, Count("LevelTile(Clone)"));
		Assert.Equal(0, Tile(3).isLock);
		Assert.False(Tile(3).lockImg.activeSelf);
		Assert.Equal(1, Tile(4).isLock);
		Assert.True(Tile(4).lockImg.activeSelf);
		Assert.Equal(-10f, Find("LevelTiles").transform.position.x, 3);
		// Refreshing recomputes the same locks.
		LevelButtonsCreator_BM.mee.RefreshTiles();
		Assert.Equal(0, Tile(3).isLock);
		Assert.Equal(1, Tile(4).isLock);

		// A locked tile leaves SelectedLevel at 1 and the page open; an open one stores its
		// number, swaps to the upgrade page and destroys every tile, emptying the list.
		Tap(Tile(4));
		Assert.Equal(1, LevelSelection_BikeMaster.SelectedLevel);
		Find("LevelSelectionPage");
		Tap(Tile(3));
		Assert.Equal(3, LevelSelection_BikeMaster.SelectedLevel);
		Assert.Null(GameObject.Find("LevelSelectionPage"));
		Find("UpgradePage");
		Assert.Equal(0, Count("LevelTile(Clone)"));
		Assert.Empty(LevelButtonsCreator_BM.mee.lvlButtons);
		NoExceptions();
	}

	[Fact]
	public void WorldTwoChosenOnItsPageHasItsOwnTilesAndCountAndTheFirstTileIsAlwaysOpen()
	{
		// World A's count is 0 and world B's is 2: reached through Multiplayer, Worlds and World2,
		// tiles 1 and 2 are open and tile 3 locked, on the ThemeB4 sprite.
		PlayerPrefManager.setIntVal(PlayerPrefManager.levels_Wa_Unlocked, 0);
		PlayerPrefManager.setIntVal(PlayerPrefManager.levels_Wb_Unlocked, 2);
		Start("2StuntmasterMenu");
		Do("press MultiplayerBtn", "press MultiplayerWorlds", "press World2");
		Assert.Null(GameObject.Find("WorldSelectionPage"));
		Assert.Equal(15, LevelButtonsCreator_BM.mee.lvlButtons.Count);
		Assert.Equal("ThemeB4", Tile(1).GetComponent<Image>().sprite.name);
		Assert.Equal(0, Tile(2).isLock);
		Assert.Equal(1, Tile(3).isLock);

		// Finishing tile 2 of world B raises only world B's count, from 2 to 3; world A's stays 0
		// although getIntVal is given 1 as its default.
		Tap(Tile(2));
		Do("press PlayBtn", "wait 0.1", "touch Finish BikeCollisionBody", "wait 2");
		Assert.Equal(3, PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wb_Unlocked, 1));
		Assert.Equal(0, PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wa_Unlocked, 1));
		// Back in world 1 with its count still 0, tile 1 is open anyway and tile 2 locked.
		Do("press HomeBtn", "wait 0.1", "press WorldsBtn");
		Assert.Equal(0, Tile(1).isLock);
		Assert.Equal(1, Tile(2).isLock);
		NoExceptions();
	}

	[Fact]
	public void TheUpgradePageOpensOnTheBikeAndClosesBackToLevelSelection()
	{
		// The upgrade page moves the camera to (0, 2, −6), stops its Animator, starts the bike's
		// orbit and lifts the bike to 0.8; bike 1 shows with only a next arrow.
		OpenUpgradePage(1);
		Assert.Equal(new Vector3(0, 2, -6), CameraAt());
		Assert.False(Camera.main.GetComponent<Animator>().enabled);
		Assert.True(Find("MenuBike").GetComponent<ObjectOrbitRotator>().enabled);
		Assert.Equal(0.8f, Find("MenuBike").transform.localPosition.y, 3);
		Find("Set2");
		Find("Bike1");
		Assert.Null(GameObject.Find("Bike2"));
		Assert.Null(GameObject.Find("PrevBike"));
		Find("NextBike");

		// Back undoes each change: camera at (0, 2, 0), Animator on, orbit off, bike at 0.07, and
		// the 14 tiles rebuilt.
		Do("press UpgradeBack");
		Assert.Equal(new Vector3(0, 2, 0), CameraAt());
		Assert.True(Camera.main.GetComponent<Animator>().enabled);
		Assert.False(Find("MenuBike").GetComponent<ObjectOrbitRotator>().enabled);
		Assert.Equal(0.07f, Find("MenuBike").transform.localPosition.y, 3);
		Assert.Null(GameObject.Find("Set2"));
		Assert.Null(GameObject.Find("UpgradePage"));
		Assert.Equal(14, Count("LevelTile(Clone)"));
		NoExceptions();
	}

	[Fact]
	public void TheCameraPosesTakeOneSecond()
	{
		OpenUpgradePage(1);
		// Each pose moves the camera over about one second: at 0.5 s x is between 0 and 1 on its
		// way to 1 and the upgrade effect shows; at 1.1 s the camera is at (1, 1, −3) and the
		// effect is gone.
		Do("press TrouserBtn", "wait 0.5");
		Assert.InRange(CameraAt().x, 0.01f, 0.99f);
		Find("UpgradeEffect");
		Do("wait 0.6");
		Assert.Equal(new Vector3(1, 1, -3), CameraAt());
		Assert.Null(GameObject.Find("UpgradeEffect"));
		// The helmet, pant and bike view poses each reach their point within 1.1 s.
		Do("press HelmetBtn", "wait 1.1");
		Assert.Equal(new Vector3(0, 3, -3), CameraAt());
		Do("press PantBtn", "wait 1.1");
		Assert.Equal(new Vector3(-1, 1, -3), CameraAt());
		Do("press BikeViewBtn", "wait 1.1");
		Assert.Equal(new Vector3(0, 2, -6), CameraAt());
		NoExceptions();
	}

	[Fact]
	public void PlayOnALockedBikeDoesNothingElseLoadsTheSelectedLevel()
	{
		// Level 3 is unlocked so that its tile opens the upgrade page.
		PlayerPrefManager.setIntVal(PlayerPrefManager.levels_Wa_Unlocked, 3);
		OpenUpgradePage(3);
		// Next steps bike 1 → 2 → 3, showing the back arrow from bike 2 and hiding next on bike 3.
		Do("press NextBike");
		Find("Bike2");
		Assert.Null(GameObject.Find("Bike1"));
		Find("PrevBike");
		Do("press NextBike");
		Assert.Null(GameObject.Find("NextBike"));
		// On the locked third bike Play keeps the menu and the button stays usable.
		Do("press PlayBtn", "wait 0.1");
		Assert.Equal("2StuntmasterMenu", Scene());
		Assert.True(Find("PlayBtn").GetComponent<Button>().interactable);

		// Back on bike 1, Play loads 1GamePlay with levelToLoad 2 for selected level 3, and the
		// Level3 prefab is created rather than Level1.
		Do("press PrevBike", "press PrevBike", "press PlayBtn", "wait 0.1");
		Assert.Equal("1GamePlay", Scene());
		Assert.Equal(2, LevelsManager.levelToLoad);
		Find("Level3(Clone)");
		Assert.Null(GameObject.Find("Level1(Clone)"));
		NoExceptions();
	}

	[Fact]
	public void ASavedAllBikesPurchaseUnlocksEveryBikeOnOpen()
	{
		// A saved all-bikes flag rewrites the lock string to 0_0_0 on open and removes the unlock
		// button within 1.1 s.
		PlayerPrefs.SetString(PlayerPrefManager.AllbikesDone, "true");
		OpenUpgradePage(1);
		Do("wait 1.1");
		Assert.Null(GameObject.Find("UnlockBikesBtn"));
		Assert.Equal("0_0_0", PlayerPrefs.GetString(PlayerPrefManager.bikesUnlocked));
	}

	[Fact]
	public void TheLastBikesLockNeverKeepsTheUnlockButton()
	{
		// With the string 0_1_0, pressing unlock changes nothing saved and the button stays.
		PlayerPrefs.SetString(PlayerPrefManager.bikesUnlocked, "0_1_0");
		OpenUpgradePage(1);
		Do("wait 1.1", "press UnlockBikesBtn");
		Assert.Equal("0_1_0", PlayerPrefs.GetString(PlayerPrefManager.bikesUnlocked));
		Find("UnlockBikesBtn");

		// When only the last bike is locked, reopening the page hides the unlock button without
		// saving the all-bikes flag.
		UpgradeController_BM.itemsLocksStatus = new[] { 0, 0, 1 };
		Do("press UpgradeBack");
		Tap(Tile(1));
		Do("wait 1.1");
		Assert.Null(GameObject.Find("UnlockBikesBtn"));
		Assert.Equal("", PlayerPrefs.GetString(PlayerPrefManager.AllbikesDone));
	}

	[Fact]
	public void AMultiplayerWorldNeedsCoinsCoveringItsFeeAndTakesNone()
	{
		// 5000 coins do not cover World5's fee, so world 1 and single player stay and the
		// shortfall is logged; World4's fee is covered, it is chosen, multiplayer is set and the
		// coins stay at 5000.
		PlayerPrefs.SetInt("coins", 5000);
		Start("2StuntmasterMenu");
		Do("press MultiplayerBtn");
		Assert.Null(GameObject.Find("MenuPage"));
		Do("press World5");
		Assert.Equal(1, SelectWorld_BM.selectedWorld);
		Assert.False(Menu_BikeMaster.IsMultiPlayer);
		Assert.Contains(Engine.Log, l => l.Contains("Not enough coins"));

		Do("press World4");
		Assert.Equal(4, SelectWorld_BM.selectedWorld);
		Assert.True(Menu_BikeMaster.IsMultiPlayer);
		Assert.Equal(5000, StoreManager.GetCoins());
		Do("press MultiplayerBack");
		Find("MenuPage");
		Assert.Null(GameObject.Find("MultiplayerPage"));
		NoExceptions();
	}

	[Fact]
	public void TheUserLevelsPagesOpenAndClose()
	{
		// startwithPage 2 makes the menu open on the user levels page; the saved code lists fill
		// the created and downloaded pages.
		AllMenuController_BikeMaster.startwithPage = 2;
		PlayerPrefs.SetString("createulevels", "UL9001");
		PlayerPrefs.SetString("ulevels", "UL9002_UL9003");
		Start("2StuntmasterMenu");
		UserLevels_BM pages = Find("UserLevels").GetComponent<UserLevels_BM>();
		Find("UserLevelsPage");
		Assert.Null(GameObject.Find("MenuPage"));
		// A moved scroll is back at 0 within 0.5 s.
		pages.scroll.value = 0.6f;
		Do("wait 0.5");
		Assert.Equal(0f, pages.scroll.value);

		// Created shows one tile1 for its single code, and downloaded one tile2 for its two codes.
		Do("press CreatedLevelsBtn");
		Assert.Null(GameObject.Find("UserLevelsPage"));
		Find("CreatedLevelsPage");
		Assert.Equal(1, Count("tile1"));
		Do("press CreatedLevelsBack", "press DownloadedLevelsBtn");
		Find("DownloadedLevelsPage");
		Assert.Equal(1, Count("tile2"));
		Do("press DownloadedLevelsBack");
		// Worlds leads to world selection; after reopening, Back returns to the menu page.
		Do("press UserLevelsWorlds");
		Find("WorldSelectionPage");
		pages.Open();
		Do("press UserLevelsBack");
		Find("MenuPage");
		Assert.Null(GameObject.Find("UserLevelsPage"));

		pages.Open();
		// Opening and closing the board removes it and clears levelboardopened.
		Do("press LevelBoardBtn", "press LevelBoardClose");
		Assert.Null(GameObject.Find("LevelBoard"));
		Assert.False(SliderControlVertical.levelboardopened);
		NoExceptions();
	}

	/// <summary>The board's rows of these codes (the level server keeps the levels of earlier tests).</summary>
	static List<UserLevel_BM> BoardRows(params string[] codes)
	{
		// Keeps only the rows whose code is one of these, in the order the scene objects come.
		return Engine.SceneObjects().FindAll(g => g.name == "UserLevelRow(Clone)").ConvertAll(g => g.GetComponent<UserLevel_BM>())
			.FindAll(r => Array.IndexOf(codes, r.Code.text) >= 0);
	}

	[Fact]
	public void TheBoardListsTheLevelsSavedInTheEditorAndARowPlaysItsLevel()
	{
		Start("LevelEditor");
		// Each finish in the editor saves a level, so finish, replay and finish again store two
		// codes joined by underscores.
		Do("touch Finish BikeCollisionBody", "wait 2", "press ReplayBtn", "wait 0.1", "touch Finish BikeCollisionBody", "wait 2");
		string[] codes = PlayerPrefs.GetString("createulevels").Split('_');
		Do("press UserLevelsBtn", "wait 0.1", "press LevelBoardBtn");
		List<UserLevel_BM> rows = BoardRows(codes);
		// Both rows show their code, the name Player and zero plays.
		Assert.Equal(2, rows.Count);
		for (int i = 0; i < 2; i++)
		{
			Assert.Equal(codes[i], rows[i].Code.text);
			Assert.Equal("Player", rows[i].Name.text);
			Assert.Equal("Plays   0", rows[i].totalPlays.text);
		}

		// The row's first button stores its code in ulevels, adds a play on the server and loads
		// LEVEL_USERS, where the saved level's Curve90 piece is built.
		rows[1].GetComponentsInChildren<Button>()[0].onClick.Invoke();
		Do("wait 0.1");
		Assert.Equal("LEVEL_USERS", Scene());
		Assert.Equal(codes[1], PlayerPrefs.GetString("ulevels"));
		Assert.Equal(1, LevelServer.List(1, 100).Find(l => l.code == codes[1]).plays);
		Find("Curve90");
		NoExceptions();
	}

	[Fact]
	public void ARowTicksPlayedLevelsAndAnUnknownCodeStaysInTheMenu()
	{
		// Two server levels, of which only the one listed in iplayedtheselevels gets a tick.
		string played = LevelServer.Save("Ann", "120"), fresh = LevelServer.Save("Bo", "90");
		PlayerPrefs.SetString("iplayedtheselevels", played);
		AllMenuController_BikeMaster.startwithPage = 2;
		Start("2StuntmasterMenu");
		Do("press LevelBoardBtn");
		List<UserLevel_BM> rows = BoardRows(played, fresh);
		Assert.True(rows[0].tick.activeSelf);
		Assert.False(rows[1].tick.activeSelf);

		// TimeMsg gives the row the level name NOPE3, so its button keeps the menu, stores nothing
		// in ulevels and shows no loading screen.
		rows[1].TimeMsg(new LVO { levelname = "NOPE3" });
		rows[1].GetComponentsInChildren<Button>()[0].onClick.Invoke();
		Do("wait 0.1");
		Assert.Equal("2StuntmasterMenu", Scene());
		Assert.Equal("", PlayerPrefs.GetString("ulevels"));
		Assert.Null(GameObject.Find("LoadingScreen"));
		NoExceptions();
	}

	[Fact]
	public void TheLevelsOfferAlternatesUnlockAllAndDiscount()
	{
		Start("2StuntmasterMenu");
		Assert.Null(GameObject.Find("LevelsOfferPage"));
		// Presses of the offer button alternate between the unlock-all and discount pops; the pop
		// drops from above to y 0 within 0.5 s.
		Do("press OfferBtn");
		Find("UnlockAllPop");
		Assert.Null(GameObject.Find("DiscountPop"));
		Assert.True(Find("OfferPopUp").transform.localPosition.y > 0);
		Do("wait 0.5");
		Assert.Equal(0f, Find("OfferPopUp").transform.localPosition.y, 3);

		Do("press OfferClose");
		Assert.Null(GameObject.Find("LevelsOfferPage"));
		Do("press OfferBtn");
		Find("DiscountPop");
		Assert.Null(GameObject.Find("UnlockAllPop"));
		Do("press OfferClose", "press OfferBtn");
		Find("UnlockAllPop");
		NoExceptions();
	}

	[Fact]
	public void TheLoadingDotsCycleAndLoadTheLevelLoadsTheScene()
	{
		Start("2StuntmasterMenu");
		TextMesh text = Find("LoadingText").GetComponent<TextMesh>();
		// One dot at 0.9 s, two at 1.1 s, three at 1.6 s and back to one at 2.1 s.
		Do("wait 0.9");
		Assert.Equal("Loading.", text.text);
		Do("wait 0.2");
		Assert.Equal("Loading..", text.text);
		Do("wait 0.5");
		Assert.Equal("Loading...", text.text);
		Do("wait 0.5");
		Assert.Equal("Loading.", text.text);

		// LoadTheLevel switches to the named scene within a frame.
		loading.LoadTheLevel("Menu");
		Do("wait 0.02");
		Assert.Equal("Menu", Scene());
		NoExceptions();
	}

	[Fact]
	public void TheFeedsSetTheLinksTheBannerAndTheOneSignalIds()
	{
		Start("2StuntmasterMenu");
		// At 0.5 s the link and a 4-pixel-wide banner are already set, but the other links are
		// null and loading is unfinished; by 1.5 s the links, ids and finish flag are set and the
		// link is unchanged.
		Do("wait 0.5");
		Assert.Equal("market://details?id=com.example.othergame", Feeds().MenuAdLinkTo);
		Assert.Equal(4, Feeds().menuAdImg.texture.width);
		Assert.Null(Feeds().MgLink);
		Assert.False(Feeds().LoadingFinished);

		Do("wait 1");
		Assert.Equal("http://game-site.example/moregames.html", Feeds().MgLink);
		Assert.Equal("http://game-site.example/bye.html", Feeds().ExitLink);
		Assert.Equal("app123", Feeds().OneSignalAppID);
		Assert.Equal("project456", Feeds().GoogleProjectID);
		Assert.Equal("market://details?id=com.example.othergame", Feeds().MenuAdLinkTo);
		Assert.True(Feeds().LoadingFinished);
		NoExceptions();
	}

	[Fact]
	public void APortraitScreenTakesThePortraitBanner()
	{
		// An 8 × 4 and a 4 × 8 image; on a 720 × 1280 screen the reloaded menu takes the portrait
		// link and a banner 8 high.
		string land = Png("land.png", 8, 4), port = Png("port.png", 4, 8);
		Scenes.NewMenuFeed = "file://" + TempFile("portrait.xml",
			"<GameData><Ads IsOn=\"1\" /><common ImgLink=\"" + land + "\" ImgLinkP=\"" + port + "\" Linkto=\"x\" /></GameData>");
		Start("2StuntmasterMenu");
		Engine.SetScreen(720, 1280);
		loading.LoadTheLevel("2StuntmasterMenu");
		Do("wait 0.5");
		Assert.Equal(port, Feeds().MenuAdImgLink);
		Assert.Equal(8, Feeds().menuAdImg.texture.height);
		NoExceptions();
	}

	[Fact]
	public void WithoutTheAppNodeAndTheNewFeedTheLegacyCommonNodeServes()
	{
		string banner = Png("legacy.png", 6, 3);
		// The new feed's file does not exist, so the legacy common node supplies the links and a
		// 6-wide banner, and no app id is set.
		Scenes.NewMenuFeed = "file://" + Path.Combine(Path.GetTempPath(), "menutests", "missing.xml");
		Scenes.MenuFeed = "file://" + TempFile("common.xml", "<games><common mimg=\"" + banner
			+ "\" linkto=\"market://c\" MgLink=\"http://c/more\" exitLink=\"http://c/exit\" /></games>");
		Start("2StuntmasterMenu");
		Do("wait 1.5");
		Assert.Equal("http://c/more", Feeds().MgLink);
		Assert.Equal("http://c/exit", Feeds().ExitLink);
		Assert.Equal("market://c", Feeds().MenuAdLinkTo);
		Assert.Equal(6, Feeds().menuAdImg.texture.width);
		Assert.Null(Feeds().OneSignalAppID);
		Assert.True(Feeds().LoadingFinished);
		NoExceptions();
	}

	[Fact]
	public void AFailedLegacyFeedStillFinishes()
	{
		// With the legacy file missing as well, loading still finishes, MgLink stays null and the
		// link keeps its earlier value.
		Scenes.MenuFeed = "file://" + Path.Combine(Path.GetTempPath(), "menutests", "missing.xml");
		Start("2StuntmasterMenu");
		Do("wait 1.5");
		Assert.True(Feeds().LoadingFinished);
		Assert.Null(Feeds().MgLink);
		Assert.Equal("market://details?id=com.example.othergame", Feeds().MenuAdLinkTo);
		NoExceptions();
	}

	[Theory]
	[InlineData("<GameData><Ads", "<games><common")]
	[InlineData("<GameData><Ads IsOn=\"0\" /></GameData>", "<games><common mimg=\"\" linkto=\"l\" MgLink=\"m\" exitLink=\"e\" /></games>")]
	public void FeedsThatDoNotParseOrNameNoImageStillFinish(string newFeed, string legacyFeed)
	{
		// A cut-off document, or one with ads off and an empty image name, must still end with
		// loading finished.
		Scenes.NewMenuFeed = "file://" + TempFile("new.xml", newFeed);
		Scenes.MenuFeed = "file://" + TempFile("legacy.xml", legacyFeed);
		Start("2StuntmasterMenu");
		Do("wait 1.5");
		Assert.True(Feeds().LoadingFinished);
		NoExceptions();
	}
}
