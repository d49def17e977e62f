// The host's side of the game: in Unity the editor's scene files hold the objects; here this code
// builds each scene when the engine stand-in loads it. A scene holds the objects that its scripts
// look up by name or have in their fields, wired as the scripts expect; uGUI buttons call the
// public methods of their page. Art is blank: textures and sprites are named placeholders.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each named scene from code. Build picks a scene method by name, and that method creates
/// the objects with the small building blocks below, fills the fields of the scripts it adds with
/// the children it just made, and wires uGUI button clicks to those scripts' public methods. Pages
/// that start inactive stay hidden from GameObject.Find, and from Player.Press and Show, until
/// something activates them.
/// </summary>
public static class Scenes
{
	/// <summary>Addresses of the promo feeds that the menu scene loads; local files by default.</summary>
	public static string MenuFeed = "file://" + System.IO.Path.Combine(System.AppContext.BaseDirectory, "feeds", "games.xml");
	/// <summary>
	/// These are public static fields read only while BikeMasterMenu builds: MenuFeed goes to
	/// AllMenuController_BikeMaster.feedURL and this one to XMLManager.MenuAdsPath. A new value set
	/// before the menu scene loads is used at its next build; a scene already built keeps the old
	/// one.
	/// </summary>
	public static string NewMenuFeed = "file://" + System.IO.Path.Combine(System.AppContext.BaseDirectory, "feeds", "MenuAdsNew.xml");

	/// <summary>When set, "LevelEditor" holds the editor tutorial (Tutorialhelp).</summary>
	public static bool EditorTutorial;

	/// <summary>
	/// Each name is registered in AddPrefabs as a prefab with a Collider. LevelEditor then loads
	/// them in this order through Resources.Load and places piece i at x = 5·i, so three names give
	/// pieces at x 0, 5 and 10.
	/// </summary>
	public static readonly string[] PieceNames = { "Curve90", "One4CircleSmall", "BoxBiglThin" };

	/// <summary>Adds the prefabs that the scripts load, and builds each scene as it loads.</summary>
	public static void Install()
	{
		// Prefab setup is handed to Engine.Build. Player.Start calls Install before loading its
		// first scene, so the prefabs are added before any scene method runs.
		Engine.Build(AddPrefabs);
		// The handler runs on every load and passes only the scene name, so reloading a scene
		// builds it afresh. Install must come before the first LoadScene, or that scene gets
		// nothing. A second Install would subscribe again, and every scene would then be built
		// twice.
		SceneManager.sceneLoaded += (scene, mode) => Build(scene.name);
	}

	/// <summary>
	/// Registers prefabs under fixed names: the fireworks effect, one Collider-carrying object per
	/// track piece, the two list-row prefabs and the Tile row that the user-level lists and the
	/// legacy board copy.
	/// </summary>
	static void AddPrefabs()
	{
		Engine.AddPrefab("FireworksEffect", new GameObject("FireworksEffect"));
		foreach (string piece in PieceNames)
		{
			GameObject p = new GameObject(piece);
			p.AddComponent<Collider>();
			Engine.AddPrefab(piece, p);
		}
		// With a null parent, Gui makes a root object at (0,0) with the default 100×50 inset. The
		// GUIText and the row script sit on that same object, so one instance carries its texture,
		// its text and its behaviour.
		GameObject created = Gui("Createlvlgroup", null, 0, 0);
		created.AddComponent<GUIText>();
		created.AddComponent<prevCreated>();
		Engine.AddPrefab("Createlvlgroup", created);
		GameObject downloaded = Gui("Downloadlevelsicon", null, 0, 0);
		downloaded.AddComponent<GUIText>();
		downloaded.AddComponent<prevDonloaded>();
		Engine.AddPrefab("Downloadlevelsicon", downloaded);
		// The four labels and the play button are children at x 0, 0.1, 0.4, 0.6 and 0.7, so each
		// copy of the prefab carries its own set. allStars is an empty array, not null.
		GameObject tile = new GameObject("Tile");
		Tile t = tile.AddComponent<Tile>();
		t.srNoTxt = Label("SrNo", tile, 0, 0, "");
		t.levelName = Label("LevelName", tile, 0.1f, 0, "");
		t.playerName = Label("PlayerName", tile, 0.4f, 0, "");
		t.playedCount = Label("PlayedCount", tile, 0.6f, 0, "");
		t.playBtn = Gui("PlayBtn", tile, 0.7f, 0).GetComponent<GUITexture>();
		t.allStars = new GUITexture[0];
		Engine.AddPrefab("Tile", tile);
	}

	/// <summary>
	/// The exact names are tested before the "LEVEL" prefix. That is why "LEVEL_USERS" reaches
	/// UserLevel, while "LEVEL3" or "LEVEL12" falls through to LegacyLevel. A name that matches
	/// nothing leaves the loaded scene without objects.
	/// </summary>
	public static void Build(string name)
	{
		if (name == "2StuntmasterMenu") BikeMasterMenu();
		else if (name == "1GamePlay") GamePlay();
		else if (name == "LevelEditor") LevelEditor();
		else if (name == "LEVEL_USERS") UserLevel();
		else if (name == "Menu") LegacyMenu();
		else if (name == "NewLevelComplete") NewLevelComplete();
		else if (name.StartsWith("LEVEL")) LegacyLevel(name);
	}

	// ---- building blocks ----

	public static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		// With a parent, the position is local to that parent. With null, the object is a root and
		// the same values act as its world position.
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform);
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// In Unity, GameObject.Find skips inactive objects. A page built with active false cannot be
	/// pressed or shown until a button or script activates it.
	/// </summary>
	static GameObject Page(string name, GameObject parent, bool active)
	{
		GameObject g = Obj(name, parent);
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Every button gets an Image. A null onClick leaves the button with no scene call, but
	/// Player.Press still invokes onClick on it, which then does nothing.
	/// </summary>
	static Button Btn(string name, GameObject parent, UnityAction onClick)
	{
		Button b = Obj(name, parent).AddComponent<Button>();
		b.gameObject.AddComponent<Image>();
		if (onClick != null) Engine.AddSceneCall(b.onClick, onClick);
		return b;
	}

	/// <summary>A back button: the page off, then the page it leads to.</summary>
	static void Back(string name, GameObject page, UnityAction open)
	{
		// The click deactivates this page first and only then calls open. The target's method
		// therefore runs with this page already hidden.
		Btn(name, page, () => { page.SetActive(false); open(); });
	}

	static Text Txt(string name, GameObject parent, string text = "")
	{
		// The text defaults to empty, and Show skips a Text with empty text, so a label made blank
		// here appears in reports only once a script fills it.
		Text t = Obj(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	/// <summary>A GUITexture at a viewport position, showing a blank texture of its own name.</summary>
	public static GameObject Gui(string name, GameObject parent, float x, float y, float w = 100, float h = 50)
	{
		// x and y go into localPosition as viewport fractions, and pixelInset gives the size in
		// pixels from that anchor. For example, the defaults make a 100×50 rectangle. Show reports
		// a texture's centre only when its screen rect overlaps the screen, so the values outside
		// 0..1 used below keep pieces out of the report.
		GameObject g = Obj(name, parent, x, y);
		GUITexture t = g.AddComponent<GUITexture>();
		t.pixelInset = new Rect(0, 0, w, h);
		t.texture = Blank(name);
		return g;
	}

	static GUIText Label(string name, GameObject parent, float x, float y, string text)
	{
		// Show reports a GUIText only while it is enabled and its text is not empty.
		GUIText t = Obj(name, parent, x, y).AddComponent<GUIText>();
		t.text = text;
		return t;
	}

	/// <summary>An empty prefab registered under its own name.</summary>
	static GameObject Prefab(string name)
	{
		// The object is both registered and returned, so callers can also put the same instance in
		// a script field, as Effects, Track and the particle creator do.
		GameObject g = new GameObject(name);
		Engine.AddPrefab(name, g);
		return g;
	}

	static Texture2D Blank(string name)
	{
		// The texture is 8×8 and takes the given name. Show prints that name when a renderer's
		// material uses the texture.
		Texture2D t = new Texture2D(8, 8);
		t.name = name;
		return t;
	}

	/// <summary>
	/// The sprite covers the whole 8×8 blank, with its pivot at the bottom-left corner.
	/// </summary>
	static Sprite Art(string name) { return Sprite.Create(Blank(name), new Rect(0, 0, 8, 8), Vector2.zero); }

	static AudioClip[] Clips(string name, int count)
	{
		AudioClip[] clips = new AudioClip[count];
		// Each clip is named base plus index. For example, Clips("pickup", 6) yields pickup0 to
		// pickup5, in array order.
		for (int i = 0; i < count; i++) clips[i] = new AudioClip { name = name + i };
		return clips;
	}

	/// <summary>
	/// Children are created in the order of names, so index i of the returned array, and of any
	/// script field it fills, is names[i].
	/// </summary>
	static GameObject[] Objs(GameObject parent, params string[] names)
	{
		GameObject[] list = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++) list[i] = Obj(names[i], parent);
		return list;
	}

	/// <summary>
	/// Adds a 3D Collider and sets only its trigger flag; false makes it solid. Box2D below does
	/// the same for the 2D bikes and their triggers.
	/// </summary>
	static Collider Box(GameObject g, bool trigger)
	{
		Collider c = g.AddComponent<Collider>();
		c.isTrigger = trigger;
		return c;
	}

	static Collider2D Box2D(GameObject g, bool trigger)
	{
		Collider2D c = g.AddComponent<Collider2D>();
		c.isTrigger = trigger;
		return c;
	}

	/// <summary>
	/// The "MainCamera" tag is what Camera.main finds. Cameras depends on this, which is why
	/// LegacyLevel calls LegacyFrame, and so this method, before Cameras.
	/// </summary>
	static Camera MainCamera(string name, float z)
	{
		GameObject g = Obj(name, null, 0, 0, z);
		g.tag = "MainCamera";
		g.AddComponent<GUILayer>();
		return g.AddComponent<Camera>();
	}

	static void Sound()
	{
		// The five sources are children of one root object. Clip counts are 2 effects, 6 pickups,
		// 1 voice and 2 engine sounds.
		SoundManager s = Obj("SoundManager", null).AddComponent<SoundManager>();
		s.bgMusic = Obj("BgMusic", s.gameObject).AddComponent<AudioSource>();
		s.source1 = Obj("Source1", s.gameObject).AddComponent<AudioSource>();
		s.source2 = Obj("Source2", s.gameObject).AddComponent<AudioSource>();
		s.source3 = Obj("Source3", s.gameObject).AddComponent<AudioSource>();
		s.bikeSource = Obj("BikeSource", s.gameObject).AddComponent<AudioSource>();
		s.source1Clips = Clips("effect", 2);
		s.source2Clips = Clips("pickup", 6);
		s.source3Clips = Clips("voice", 1);
		s.bikeClips = Clips("engine", 2);
	}

	static void Effects()
	{
		// One celebration prefab and three end prefabs are registered and stored. StarEffect
		// serves both as stareffparent and as the holder of the emitter.
		GameEffectsControler e = Obj("GameEffects", null).AddComponent<GameEffectsControler>();
		e.particleSystems = new[] { Prefab("CelebrationEffect") };
		e.EndParticleEffects = new[] { Prefab("EndEffect1"), Prefab("EndEffect2"), Prefab("EndEffect3") };
		e.stareffparent = Obj("StarEffect", null);
		e.eff1 = e.stareffparent.AddComponent<ParticleEmitter>();
	}

	/// <summary>The 2D bike of the BikeMaster levels: body and head colliders on a rigidbody.</summary>
	static GameObject Bike2D(GameObject parent)
	{
		// Placed one unit up, local to the parent. EditorBike passes null, so its bike is a root
		// at (0,1).
		GameObject bike = Obj("Bike", parent, 0, 1);
		bike.AddComponent<Rigidbody2D>();
		bike.AddComponent<Motorcycle_Controller>();
		Box2D(Obj("BikeCollisionBody", bike), false);
		Box2D(Obj("HeadCollision", bike, 0, 1), false);
		return bike;
	}

	/// <summary>The uGUI complete and fail popups and the pause page that BikeMaster and editor levels share.</summary>
	static LevelComplte_BikeMaster CompletePopup(GameObject canvas, bool editor, out Text[] summary)
	{
		GameObject page = Page("LevelCompletePage", canvas, false);
		LevelComplte_BikeMaster c = page.AddComponent<LevelComplte_BikeMaster>();
		c.objectsType1 = new GameObject[0];
		c.objectsType2 = Objs(page, "Stars", "Badge", "NextPanel");
		c.objectsType3 = c.objectsType4 = c.objectsType5 = c.objectsType6 = new GameObject[0];
		c.dailyChallangeObject = Page("DailyChallengeDone", page, false);
		c.textToShow = Txt("BadgeText", page);
		summary = new[] { Txt("SummaryScore", page), Txt("SummaryReward", page), Txt("SummaryTotal", page) };
		Btn("NextBtn", page, c.NextLevel);
		Btn("HomeBtn", page, c.GoHome);
		Btn("ReplayBtn", page, c.Replay);
		if (editor) Btn("EditAgain", page, c.RetryLevelEditor);
		return c;
	}

	static Pause_BikeMaster PausePage(GameObject canvas)
	{
		// Its buttons are children of an inactive page, so they can be pressed only after Open has
		// shown it. objectsType2 holds a single full-size shade texture.
		GameObject page = Page("PausePage", canvas, false);
		Pause_BikeMaster p = page.AddComponent<Pause_BikeMaster>();
		p.objectsType1 = Objs(page, "ResumePanel", "ReplayPanel", "HomePanel");
		p.objectsType2 = new[] { Gui("PauseShade", page, 0, 0) };
		Btn("Resume", page, p.Close);
		Btn("PauseReplay", page, p.Replay);
		Btn("PauseHome", page, p.goHome);
		return p;
	}

	/// <summary>A fail screen whose Home and Levelreplay colliders sit in front of its camera.</summary>
	static Levelfail FailScreen(GameObject page, LevelFail_BikeMaster popup, GameObject pauseBtn)
	{
		// Home and Levelreplay are solid colliders under Bg, three units apart. Bg starts
		// inactive, so both stay hidden until it is turned on. The fail camera sits at z -10
		// behind them.
		Levelfail f = page.AddComponent<Levelfail>();
		f.Titleobj = Obj("FailTitle", page);
		f.Moregames = Obj("FailMoregames", page);
		f.Bg = Page("FailBg", page, false);
		f.targetCamera = Obj("FailCamera", page, 0, 0, -10).AddComponent<Camera>();
		f.Home = Obj("Home", f.Bg);
		Box(f.Home, false);
		f.Replay = Obj("Levelreplay", f.Bg, 3, 0);
		Box(f.Replay, false);
		f.levelFail_BMRef = popup;
		f.pauseBtn = pauseBtn;
		return f;
	}

	// ---- BikeMaster menu ----

	static void BikeMasterMenu()
	{
		// The menu camera also gets an Animator. The GamePlay and legacy cameras do not.
		Camera cam = MainCamera("Main Camera", -10);
		cam.gameObject.AddComponent<Animator>();
		GameObject canvas = Obj("Canvas", null);
		Sound();

		GameObject menu = Page("MenuPage", canvas, true);
		Menu_BikeMaster m = menu.AddComponent<Menu_BikeMaster>();
		// menuSet is a root page outside the Canvas, and it starts inactive.
		m.menuSet = Page("MenuSet", null, false);
		m.objectsType1 = Objs(menu, "PlayPanel", "WorldsPanel");
		m.objectsType2 = Objs(menu, "SettingsPanel");
		m.objectsType3 = Objs(menu, "Logo");
		m.objectsType4 = new GameObject[0];

		GameObject selection = Page("LevelSelectionPage", canvas, false);
		LevelSelection_BikeMaster ls = selection.AddComponent<LevelSelection_BikeMaster>();
		m.lvlSelection = ls;
		SliderControllerNew slider = selection.AddComponent<SliderControllerNew>();
		GameObject creatorObj = Obj("LevelTiles", selection);
		slider.Slider = creatorObj;
		LevelButtonsCreator_BM creator = creatorObj.AddComponent<LevelButtonsCreator_BM>();
		creator.sliderScriptRef = slider;
		// 10 theme sprites for the first world and 7 for the second, named with an index.
		creator.themsSkins = new Sprite[10];
		for (int i = 0; i < 10; i++) creator.themsSkins[i] = Art("Theme" + i);
		creator.themsSkins_W2 = new Sprite[7];
		for (int i = 0; i < 7; i++) creator.themsSkins_W2[i] = Art("ThemeB" + i);
		// The tile is a button with no scene call. Its LevelSObject points at a number Text
		// starting at "1" and a Lock child.
		creator.tile = Btn("LevelTile", creatorObj, null).gameObject;
		LevelSObject tile = creator.tile.AddComponent<LevelSObject>();
		tile.lvlNumber = Txt("LevelNumber", creator.tile, "1");
		tile.lockImg = Obj("Lock", creator.tile);

		// Each page's back button hides its page, then reopens the menu through Open(0f).
		Back("LevelSelectionBack", selection, () => m.Open(0f));

		GameObject settings = Page("SettingsPage", canvas, false);
		m.settingsRef = settings.AddComponent<Settings_BikeMaster>();
		Back("SettingsBack", settings, () => m.Open(0f));

		GameObject worlds = Page("WorldSelectionPage", canvas, false);
		SelectWorld_BM selectWorld = worlds.AddComponent<SelectWorld_BM>();
		// The world buttons pass fixed numbers: 1 and 2 here, 3 to 5 on the multiplayer page.
		Btn("World1", worlds, () => selectWorld.SelectWorld(1));
		Btn("World2", worlds, () => selectWorld.SelectWorld(2));
		Back("WorldSelectionBack", worlds, () => m.Open(0f));

		GameObject daily = Page("DailyChallengePage", canvas, false);
		Btn("DailyPlay", daily, daily.AddComponent<DailyChallangePage_BM>().Play);
		Back("DailyChallengeBack", daily, () => m.Open(0f));
		Obj("DailyChallengeTimer", null).AddComponent<DailyChallengeTimer>();

		GameObject multi = Page("MultiplayerPage", canvas, false);
		SelectMultiPlayerWorld mp = multi.AddComponent<SelectMultiPlayerWorld>();
		mp.menuScriptRef = m;
		mp.selectWorldRef = selectWorld;
		mp._profileRef = Page("ProfilePage", canvas, false).AddComponent<Profile_BM>();
		mp.StorePageRef = Page("StorePage", canvas, false).AddComponent<StorePage_BM>();
		mp.objectsType1 = mp.objectsType2 = mp.objectsType3 = new GameObject[0];
		mp.FreeCashText = Txt("FreeCash", multi);
		for (int w = 3; w <= 5; w++)
		{
			// A C# for loop shares one variable across iterations. Without this copy, every lambda
			// would see w after the loop ends, which is 6, so all three buttons would call
			// SelectWorld(6).
			int world = w;
			Btn("World" + w, multi, () => mp.SelectWorld(world));
		}
		Btn("MultiplayerBack", multi, mp.OpenMenu);
		Btn("MultiplayerWorlds", multi, mp.OpenWoldSelection);
		Btn("Profile", multi, mp.ShowProfile);

		// The upgrade and user-level pages take the menu script, and also the level-selection or
		// world-selection script, so their buttons can move between pages.
		UpgradePage(canvas, m, ls);
		UserLevels_BM userLevels = UserLevelsPages(canvas, m, selectWorld);

		// Unlike the other pages, the offer page starts active. Its close button can be found and
		// pressed right after the scene loads.
		GameObject offer = Page("LevelsOfferPage", canvas, true);
		LevelsInAppPage o = offer.AddComponent<LevelsInAppPage>();
		o.PopUp = Obj("OfferPopUp", offer);
		o.CloseBtn = Btn("OfferClose", o.PopUp, o.Close).gameObject;
		o.UnlockAllDesc = Txt("UnlockAllDesc", o.PopUp);
		o.DiscountDesc = Txt("DiscountDesc", o.PopUp);
		o.OriginalPrice = Txt("OriginalPrice", o.PopUp);
		o.DiscountPrice = Txt("DiscountPrice", o.PopUp);
		o.UnlockAllPop = Obj("UnlockAllPop", o.PopUp);
		o.DiscountPop = Obj("DiscountPop", o.PopUp);

		// These buttons hang on the active MenuPage, so all seven can be pressed from the start.
		// MultiplayerBtn and DailyChallengeBtn close the menu first and then show their page.
		Btn("PlayBtnMenu", menu, m.OpenLevelSelection);
		Btn("WorldsBtn", menu, () => m.OpenWorldSelection(false));
		Btn("MultiplayerBtn", menu, () => { m.Close(); mp.Open(); });
		Btn("SettingsBtn", menu, m.OpenSettings);
		Btn("OfferBtn", menu, o.Open);
		Btn("DailyChallengeBtn", menu, () => { m.Close(); daily.SetActive(true); });
		Btn("CloseMenuBtn", menu, m.Close);

		// The loading holder carries a spinner script with two logo textures and a TextMesh. Show
		// reports that TextMesh whenever its text is not empty, without checking an enabled flag.
		GameObject loader = Obj("Loading", canvas);
		BribeviaLoading b = Obj("LoadingSpinner", loader).AddComponent<BribeviaLoading>();
		b.timuzlogo = Gui("StudioLogo", loader, 0.5f, 0.5f);
		b.plystore = Gui("StoreLogo", loader, 0.5f, 0.3f);
		b.loadingTxt = Obj("LoadingText", loader).AddComponent<TextMesh>();

		// The counter script sits on the same object as the SessionCount Text, with
		// isSessionNavteCount set.
		Txt("SessionCount", canvas).gameObject.AddComponent<Session_N_PageNav_CountDisplay>().isSessionNavteCount = true;
		Obj("FullScreen", null).AddComponent<FullScreenController>();

		// Both feed addresses are copied here at build time, from the static fields at the top.
		XMLManager feeds = Obj("XMLManager", null).AddComponent<XMLManager>();
		feeds.MenuAdsPath = NewMenuFeed;
		AllMenuController_BikeMaster all = Obj("AllMenuController", null).AddComponent<AllMenuController_BikeMaster>();
		all.menuScriptRef = m;
		all.userLevelsRef = userLevels;
		all.feedURL = MenuFeed;
	}

	static void UpgradePage(GameObject canvas, Menu_BikeMaster m, LevelSelection_BikeMaster ls)
	{
		// Garage is a root holding the stand and the camera targets. The orbit script on the menu
		// bike starts disabled.
		GameObject garage = Obj("Garage", null);
		GameObject bikeStand = Obj("BikeStand", garage);
		GameObject bike = Obj("MenuBike", bikeStand);
		bike.AddComponent<ObjectOrbitRotator>().enabled = false;

		GameObject page = Obj("UpgradePage", canvas);
		UpgradeController_BM uc = page.AddComponent<UpgradeController_BM>();
		UpgradePage_BikeMaster up = page.AddComponent<UpgradePage_BikeMaster>();
		// The three bike models are children of MenuBike, in array order Bike1 to Bike3.
		uc.bikes = Objs(bike, "Bike1", "Bike2", "Bike3");
		up.lvlSelctionScript = ls;
		up.menuScriptRef = m;
		up.upgradeCtrScriptRef = uc;
		up.objectsType1 = Objs(page, "UpgradeTop");
		// All camera targets are local to Garage: (0,2,-6) for the general view, then close spots
		// at z -3. The buttons below pass 1, 2, 3 and 0 to moveCamTo.
		up.upgradeCamPos = Obj("UpgradeCamPos", garage, 0, 2, -6).transform;
		up.trouserCamPos = Obj("TrouserCamPos", garage, 1, 1, -3).transform;
		up.pantCamPos = Obj("PantCamPos", garage, -1, 1, -3).transform;
		up.helmetPos = Obj("HelmetCamPos", garage, 0, 3, -3).transform;
		up.bikeObjectRef = bike;
		up.set2 = Page("Set2", garage, false);
		up.set3 = Page("Set3", garage, false);
		up.bikeUpgradeEffect = Page("UpgradeEffect", garage, false);
		Btn("PlayBtn", page, up.GotoLevel);
		Btn("UpgradeBack", page, up.OpenLvlSelection);
		uc.prevBtn = Btn("PrevBike", page, uc.prevItem).gameObject;
		uc.nextBtn = Btn("NextBike", page, uc.nextItem).gameObject;
		Btn("TrouserBtn", page, () => up.moveCamTo(1));
		Btn("HelmetBtn", page, () => up.moveCamTo(2));
		Btn("PantBtn", page, () => up.moveCamTo(3));
		Btn("BikeViewBtn", page, () => up.moveCamTo(0));
		// The third entry is the UnlockBikesBtn button's own object, created in place, so that
		// script field also holds a pressable button.
		up.objectsType2 = new[] { Obj("UpgradeBottom", page), Obj("UpgradeSide", page), Btn("UnlockBikesBtn", page, up.StoreUnlockBikes).gameObject };
	}

	static UserLevels_BM UserLevelsPages(GameObject canvas, Menu_BikeMaster m, SelectWorld_BM worlds)
	{
		GameObject manager = Obj("UserLevels", canvas);
		UserLevels_BM u = manager.AddComponent<UserLevels_BM>();
		u.menuScriptRef = m;
		u.woldselectionRef = worlds;
		// Four pages start inactive: the user-level list, created levels, create, and downloaded
		// levels. The two scrollbars and row holders live under them.
		u.userLevelsPop = Page("UserLevelsPage", canvas, false);
		u.objectsType1 = Objs(u.userLevelsPop, "UserLevelsTitle");
		u.objectsType2 = Objs(u.userLevelsPop, "CreatedTab", "DownloadedTab");
		u.objectsType3 = Objs(u.userLevelsPop, "UserLevelsBottom");
		u.createPop1 = Page("CreatedLevelsPage", canvas, false);
		u.createPop2 = Page("CreatePage", canvas, false);
		u.downloadPop = Page("DownloadedLevelsPage", canvas, false);
		u.scroll = Obj("CreatedScroll", u.createPop1).AddComponent<Scrollbar>();
		u.scroll2 = Obj("DownloadedScroll", u.downloadPop).AddComponent<Scrollbar>();
		createlevelsscroll created = Obj("CreatedList", canvas).AddComponent<createlevelsscroll>();
		created.createbuttonsholder = Obj("CreatedRows", u.createPop1);
		u.userCreatedLvlsScriptRef = created;
		Obj("DownloadedList", canvas).AddComponent<downloadlevelsscroll>().downloadbuttonsholder = Obj("DownloadedRows", u.downloadPop);
		SliderControlVertical board = Obj("LevelBoardList", canvas).AddComponent<SliderControlVertical>();
		// The level board is a root page, outside the Canvas, and starts inactive.
		board.levelBoard = Page("LevelBoard", null, false);

		Btn("UserLevelsBack", u.userLevelsPop, u.OpenMenu);
		Btn("UserLevelsWorlds", u.userLevelsPop, u.OpenWorldSelection);
		Btn("CreatedLevelsBtn", u.userLevelsPop, u.OpenCreatedLvlPop);
		Btn("DownloadedLevelsBtn", u.userLevelsPop, u.OpenDownloadedLevels);
		Back("CreatedLevelsBack", u.createPop1, u.Open);
		Back("DownloadedLevelsBack", u.downloadPop, u.Open);
		// The board is cleared before tiles are created, with 1 passed to createTiles.
		Btn("LevelBoardBtn", u.userLevelsPop, () => { board.clearTiles(); board.createTiles(1); });
		Btn("LevelBoardClose", board.levelBoard, u.closeuserlevelpop);

		// The row is built in the scene as a root and registered as the "UserLevelRow" prefab. Its
		// fields point at its own children, so copies carry their own texts, tick and play button.
		UserLevel_BM row = Obj("UserLevelRow", null).AddComponent<UserLevel_BM>();
		row.Name = Txt("RowName", row.gameObject);
		row.Code = Txt("RowCode", row.gameObject);
		row.totalPlays = Txt("RowPlays", row.gameObject);
		row.tick = Page("RowTick", row.gameObject, false);
		Btn("RowPlay", row.gameObject, row.LoadThisLevel);
		Engine.AddPrefab("UserLevelRow", row.gameObject);
		board.tile = row.gameObject;

		// The loading screen page starts inactive under the Canvas.
		LevelParser parser = Obj("LevelParser", null).AddComponent<LevelParser>();
		parser.loadingscreen = Page("LoadingScreen", canvas, false);
		return u;
	}

	// ---- BikeMaster play ----

	static void GamePlay()
	{
		MainCamera("Main Camera", -10);
		GameObject canvas = Obj("Canvas", null);
		Sound();
		Effects();
		// The info text starts as "+1000", so Show lists it while its object is active.
		InfoText info = Txt("InfoText", canvas, "+1000").gameObject.AddComponent<InfoText>();

		GameController gc = Obj("GameController", null).AddComponent<GameController>();
		Text[] summary;
		gc.lvlCompleteScriptRef = CompletePopup(canvas, false, out summary);
		gc.summaryTxts = summary;
		gc.pauseScriptRef = PausePage(canvas);
		// The pause button's object is kept so the fail screen below can hold a reference to it.
		GameObject pauseBtn = Btn("PauseBtn", canvas, gc.pauseScriptRef.Open).gameObject;
		gc.prefailPg = Page("ContinuePage", canvas, false);
		gc.ContimueTime_img = Obj("ContinueTimer", gc.prefailPg).AddComponent<Image>();
		Btn("WatchVideo", gc.prefailPg, gc.watchVideoResume);
		GameObject failPage = Page("LevelFailPage", canvas, false);
		gc.FailObj = failPage;
		LevelFail_BikeMaster failPopup = failPage.AddComponent<LevelFail_BikeMaster>();
		failPopup.objectsType1 = failPopup.objectsType2 = new GameObject[0];
		failPopup.textToShow = Txt("FailText", failPage);
		// The fail screen is an inactive child of the inactive LevelFailPage, so both must be
		// activated before its colliders count.
		gc.levelFailRef = FailScreen(Page("FailScreen", failPage, false), failPopup, pauseBtn);
		gc.GameOver = Obj("GameOver", canvas);
		gc.skipLvlRef = Obj("SkipLevel", canvas).AddComponent<SkipLevel_BM>();
		gc.ShareLevelUnlockRef = Obj("ShareUnlock", canvas).AddComponent<oneTimeShare>();

		LevelsManager lm = Obj("LevelsManager", null).AddComponent<LevelsManager>();
		// Fifteen levels are built into the scene. Each is also registered as the prefab
		// "Levels/Level<n>".
		lm.levels = new GameObject[15];
		for (int i = 0; i < 15; i++) lm.levels[i] = PlayLevel(i + 1);
	}

	/// <summary>A level of the play scene: ground, a coin, a checkpoint, the finish and the bike.</summary>
	static GameObject PlayLevel(int number)
	{
		GameObject level = Obj("Level" + number, null);
		Box2D(Obj("Ground", level), false);
		GameObject coin = Obj("Coin", level, 10, 2);
		Box2D(coin, true);
		coin.AddComponent<GainCoinScript>().eff = Obj("CoinEffect", coin);
		Box2D(Obj("Checkpoint", level, 40, 0), true).gameObject.AddComponent<triggercheck>();
		// The finish sits at x = 60 + 10·number. For example, Level1 ends at 70, Level3 at 90 and
		// Level15 at 210. The coin at 10 and the checkpoint at 40 are the same in every level.
		Box2D(Obj("Finish", level, 60 + number * 10, 0), true).gameObject.AddComponent<LevelFinishTrigger>();
		Bike2D(level);
		Engine.AddPrefab("Levels/Level" + number, level);
		return level;
	}

	// ---- level editor and user levels ----

	/// <summary>The legacy results screen of editor and user levels: GUITextures under "Levelcompleteobj", placed off screen.</summary>
	static void LegacyResults(bool editor)
	{
		// The holder sits at x -1.5, and every result texture is its child.
		GameObject results = Obj("Levelcompleteobj", null, -1.5f);
		results.AddComponent<AudioSource>();
		string[] names = { "Bg", "Box", "Moregames", "Next", "Replay", "Coins", "Footerup", "Home", "Title", "Share", "Terms", "Selectbutton", "DailyChallenge", "Createnew", "LevelscoreGui", "Fb", "Congrats", "Bonus", "Time" };
		// Five columns: column i % 5, row i / 5, giving x = 0.05 + 0.19·column and y = 0.1 +
		// 0.22·row. For example, "Home" (i = 7) lands at (0.43, 0.32). The 19 names fill rows 0 to
		// 3.
		for (int i = 0; i < names.Length; i++) Gui(names[i], results, 0.05f + (i % 5) * 0.19f, 0.1f + (i / 5) * 0.22f);
		// Find works here because the holder was just created active. Selectbutton's texture is
		// replaced, so its texture name differs from its object name.
		GameObject.Find("Selectbutton").GetComponent<GUITexture>().texture = Blank("Select");
		GameObject texts = Obj("ResultTexts", null);
		foreach (string label in new[] { "Scorelevel", "Totallevelscore", "Flipsscore", "Cash", "lvlcode" })
			Label(label, texts, 0.5f, 0.5f, "");
		// Timebonus starts at "0", while the other result labels start empty.
		Label("Timebonus", texts, 0.5f, 0.5f, "0");
		// Only the editor adds the publish and confirm popups, all at y -0.5.
		if (!editor) return;
		foreach (string popup in new[] { "publishsuccses", "spublish" }) Gui(popup, null, 0.3f, -0.5f);
		Gui("Confirm", Obj("Confirmpopup", null), 0.4f, -0.5f);
		Gui("Confirmation", Obj("conformationPage", null), 0.4f, -0.5f);
	}

	/// <summary>Pieces of a user level, loaded from Resources by name.</summary>
	static void Piece(string name, GameObject holder, float x)
	{
		// The loaded prefab is cast to GameObject, instantiated at (x,0,0), then parented. In
		// Unity, SetParent keeps the world position by default, so the piece stays at x.
		GameObject p = (GameObject)Object.Instantiate(Resources.Load(name), new Vector3(x, 0, 0), Quaternion.identity);
		p.transform.SetParent(holder.transform);
	}

	/// <summary>The editor and user-level controller with its uGUI popups; the editor's complete popup has EditAgain.</summary>
	static LevelEditorController EditorController(GameObject canvas, bool editor)
	{
		// Shared by LevelEditor and UserLevel. Only the editor's complete popup gets EditAgain.
		// Both get pause, fail and publish popups and a UserLevelsBtn.
		LevelEditorController c = Obj("LevelEditorController", null).AddComponent<LevelEditorController>();
		Text[] summary;
		c.lvlCompleteScriptRef = CompletePopup(canvas, editor, out summary);
		c.summaryTxts = summary;
		c.pauseScriptRef = PausePage(canvas);
		Btn("PauseBtn", canvas, c.pauseScriptRef.Open);
		GameObject failPage = Page("LevelFailPage", canvas, false);
		c.lvlFialScriptRef = failPage.AddComponent<LevelFail_BikeMaster>();
		c.lvlFialScriptRef.objectsType1 = c.lvlFialScriptRef.objectsType2 = new GameObject[0];
		c.lvlFialScriptRef.textToShow = Txt("FailText", failPage);
		Btn("FailHome", failPage, c.lvlFialScriptRef.GoHome);
		Btn("FailReplay", failPage, c.lvlFialScriptRef.Replay);
		GameObject publish = Page("PublishPopup", canvas, false);
		c.publishScriptRef = publish.AddComponent<publishPop_BM>();
		c.publishScriptRef.codeText = Txt("PublishedCode", publish);
		c.GameOver = Obj("GameOver", canvas);
		c.onetimeRef = Obj("ShareUnlock", canvas).AddComponent<oneTimeShare>();
		Btn("UserLevelsBtn", canvas, c.Continue_UserLevel);
		return c;
	}

	/// <summary>The editor's and user levels' bike: 2D body and head for the BikeMaster finish, a 3D front wheel for the legacy finish line.</summary>
	static GameObject EditorBike()
	{
		// A root bike with 2D body and head colliders, plus a solid 3D front wheel tagged
		// "Frontwheel".
		GameObject bike = Bike2D(null);
		bike.AddComponent<BodyTriggerCs>();
		GameObject wheel = Obj("front wheel", bike, 1, 0);
		wheel.tag = "Frontwheel";
		Box(wheel, false);
		return bike;
	}

	static void FinishLine(float x)
	{
		// A root trigger at x with two blast holders: Blasts1 with two children and Blasts2 with
		// one.
		GameObject line = Obj("Finishline", null, x);
		Box(line, true);
		Finishblast f = line.AddComponent<Finishblast>();
		f.blastobj = Obj("Blasts1", line).transform;
		Objs(f.blastobj.gameObject, "Blast1a", "Blast1b");
		f.blastobj2 = Obj("Blasts2", line).transform;
		Objs(f.blastobj2.gameObject, "Blast2a");
	}

	static void LevelEditor()
	{
		// The editor camera is built by hand, not through MainCamera. It gets the tag but no
		// GUILayer.
		GameObject cam = Obj("Camera", null, 0, 0, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<RTCameraController>();
		MainView view = cam.AddComponent<MainView>();
		view.editTools = Obj("EditTools", null);
		// The completion camera and its Loopmove both start disabled.
		GameObject complete = Obj("Completecamera", null, 0, 0, -10);
		complete.AddComponent<Camera>().enabled = false;
		complete.AddComponent<Loopmove>().enabled = false;
		Obj("Levelcompletesetup", null, -1000);
		GameObject canvas = Obj("Canvas", null);
		Sound();
		Effects();
		// EditorController is built inside this call, so the controller and its popups exist
		// before the EditorBack button that calls CheckBack.
		Btn("EditorBack", canvas, EditorController(canvas, true).CheckBack);
		LegacyResults(true);
		Gui("Pause", Obj("Playarecontrols", null), 0.9f, 0.9f);
		Obj("Leveltarget", null);
		Obj("Controls", null);

		LevelParser parser = Obj("LevelParser", null).AddComponent<LevelParser>();
		parser.loadingscreen = Page("LoadingScreen", canvas, false);
		parser.levelHolder = Obj("LevelHolder", null).transform;
		// Pieces go under LevelHolder, in PieceNames order.
		for (int i = 0; i < PieceNames.Length; i++) Piece(PieceNames[i], parser.levelHolder.gameObject, i * 5);

		// Only the editor's bike gets RBike. UserLevel builds the same bike without it.
		EditorBike().AddComponent<RBike>();
		Box2D(Obj("Ground", null), false);
		// The 2D finish trigger is at x 30, with isEditor set. The 3D finish line follows at x 40.
		Box2D(Obj("Finish", null, 30), true).gameObject.AddComponent<LevelFinishTrigger>().isEditor = true;
		FinishLine(40);
		// Set from Program's second argument "tutorial". Without it, none of the tutorial objects
		// exist.
		if (EditorTutorial) Tutorial(canvas, view);
	}

	static void Tutorial(GameObject canvas, MainView view)
	{
		Tutorialhelp t = Obj("Tutorialhelp", canvas).AddComponent<Tutorialhelp>();
		t.Objlistpar = Obj("ObjectList", canvas);
		// Two buttons share the name "InventoryObj", so a lookup by that name reaches only one of
		// them.
		Btn("InventoryObj", t.Objlistpar, null);
		Btn("InventoryObj", t.Objlistpar, null);
		Btn("ThemeObj", t.Objlistpar, null);
		t.Themeslistpar = Obj("ThemesList", canvas);
		t.Inventorybtn = Btn("InventoryBtn", canvas, null).gameObject;
		t.Themebtn = Btn("ThemeBtn", canvas, null).gameObject;
		t.Scorebar = Obj("Scorebar", canvas);
		t.Inventorylist = Obj("InventoryList", canvas);
		t.Inventorylist.AddComponent<ScrollRect>();
		t._Inventlist = t.Inventorylist.AddComponent<InventoryList>();
		t.Snapbtn = Btn("SnapBtn", canvas, null).gameObject;
		t.Themesbtn = Btn("ThemesBtn", canvas, null).gameObject;
		t.Endpointbtn = Btn("EndPointBtn", canvas, null).gameObject;
		t.Startpointbtn = Btn("StartPointBtn", canvas, null).gameObject;
		t.Testlevelbtn = Btn("TestLevelBtn", canvas, null).gameObject;
		t._mainview = view;
		t.HelpHolder = Obj("HelpHolder", canvas);
		t.Help_images = Obj("HelpImage", t.HelpHolder);
		t.Help_images.AddComponent<Image>();
		TutSprite images = t.Help_images.AddComponent<TutSprite>();
		images.tutImages = new Sprite[7];
		for (int i = 0; i < 7; i++) images.tutImages[i] = Art("Help" + (i + 1));
		t.Arrow = Obj("HelpArrow", t.HelpHolder);
		t.okBtn = Btn("HelpOk", t.HelpHolder, t.gotoEditor).gameObject;
		// The help OK button is created, then hidden.
		t.okBtn.SetActive(false);
	}

	static void UserLevel()
	{
		GameObject canvas = Obj("Canvas", null);
		Sound();
		Effects();
		EditorController(canvas, false);
		// LegacyFrame is passed "LEVEL_USERS", whose text after the fifth character is "_USERS",
		// so no help textures are built.
		LegacyFrame("LEVEL_USERS");
		LegacyResults(false);
		Gui("Pause", Obj("Playarecontrols", null), 0.9f, 0.9f);
		// The timer exists only in user levels, not in the editor scene.
		Obj("Timer", null).AddComponent<TimerScript>();
		LevelParser parser = Obj("LevelParser", null).AddComponent<LevelParser>();
		parser.loadingscreen = Page("LoadingScreen", canvas, false);
		parser.levelHolder = Obj("LevelHolder", null).transform;
		EditorBike();
		Box2D(Obj("Ground", null), false);
		Box2D(Obj("Finish", null, 30), true).gameObject.AddComponent<LevelFinishTrigger>().isEditor = true;
		FinishLine(40);
	}

	// ---- legacy levels ----

	/// <summary>What every legacy level holds: Leveltarget with its pause menu, controls and fail screen, and the intro.</summary>
	static Leveltarget LegacyFrame(string scene)
	{
		// The level target starts with a score of 5000 and a target time of 90.
		Camera cam = MainCamera("Main Camera", -10);
		GameObject target = Obj("Leveltarget", null);
		target.AddComponent<AudioSource>();
		Leveltarget lt = target.AddComponent<Leveltarget>();
		lt.Score = 5000;
		lt.Targettime = 90;
		lt.Audiosounds = Clips("level", 2);
		GameObject pause = Obj("Pausesetup", null);
		lt.Pausesetup = pause.transform;
		// Both pause backdrops have alpha 0, and Show skips textures with alpha 0. The pause
		// buttons at x 1.5 also fall outside the screen.
		Gui("Pausebg", pause, 0, 0, 1280, 720).GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0);
		Gui("Pausebox", pause, 0.3f, 0.3f, 500, 300).GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0);
		foreach (string b in new[] { "Pausehome", "Pausemoregames", "Pausereplay" }) Gui(b, pause, 1.5f, 0.3f);
		Gui("Pausesound", pause, 1.5f, 0.3f).AddComponent<MuteMusic>();
		Gui("Pausecontinue", pause, 1.5f, 0.6f);
		GameObject controls = Obj("Controls", null);
		Gui("Accel", controls, 0.85f, 0.05f);
		Gui("Brake", controls, 0.02f, 0.05f);
		Gui("Right", controls, 0.7f, 0.05f);
		Gui("Left", controls, 0.15f, 0.05f);
		Gui("LevelReplay", null, 0.02f, 0.85f);
		Gui("LevelHome", null, 0.12f, 0.85f);

		GameObject fail = Obj("Levelfail", null);
		LevelFail_BikeMaster failPopup = fail.AddComponent<LevelFail_BikeMaster>();
		failPopup.objectsType1 = failPopup.objectsType2 = new GameObject[0];
		// The fail screen's script starts disabled. Its pause button is a plain root object, not a
		// button.
		FailScreen(fail, failPopup, Obj("PauseIcon", null)).enabled = false;

		// Compares the text after "LEVEL". Only "LEVEL1" builds the help textures; "LEVEL10" gives
		// "10" and gets none.
		if (scene.Substring(5) == "1")
		{
			GameObject help = Obj("Helptextures", null);
			foreach (string h in new[] { "Accelhelp", "Brakehelp", "Righthelp", "Lefthelp", "Boosthelp" }) Gui(h, help, 0.3f, -1.5f);
		}
		Obj("Intro", null).AddComponent<Introcam>();
		return lt;
	}

	/// <summary>The legacy 3D bike: wheels, head and the parts that take the bike's skin.</summary>
	static GameObject LegacyBike()
	{
		// The bike and both wheels are on layer 8. The bike is tagged "Player", and the wheels
		// "Frontwheel" and "Rearwheel".
		GameObject bike = Obj("Bike", null, 0, 1);
		bike.tag = "Player";
		bike.layer = 8;
		bike.AddComponent<Rigidbody>();
		bike.AddComponent<Motorcycle_Controller>();
		GameObject front = Obj("front wheel", bike, 1, 0);
		front.tag = "Frontwheel";
		front.layer = 8;
		Box(front, false);
		front.AddComponent<wheelalignment>();
		GameObject rear = Obj("rear wheel", bike, -1, 0);
		rear.tag = "Rearwheel";
		rear.layer = 8;
		Box(rear, false);
		Box(Obj("HeadCollision", bike, 0, 1), false);
		// The front wheel has a 3D collider and also a 2D one on a separate child at the same
		// spot.
		Box2D(Obj("coll_front_wheel", bike, 1, 0), false);
		Obj("Playerpos", bike);
		BikeParts(bike);
		return bike;
	}

	/// <summary>The parts of a legacy bike that take its skin.</summary>
	static void BikeParts(GameObject bike)
	{
		// Seven parts. Each gets a Renderer whose material is named after the part, plus
		// biketexturechange.
		foreach (string part in new[] { "seat", "fork", "seatbottom", "engine", "silencenprote", "frontfork", "handl_rod" })
		{
			GameObject p = Obj("Part_" + part, bike);
			p.AddComponent<Renderer>().sharedMaterial = new Material(part);
			p.AddComponent<biketexturechange>();
		}
	}

	static void LegacyLevel(string scene)
	{
		// LegacyFrame must come first: it creates the tagged camera that Cameras reaches through
		// Camera.main.
		LegacyFrame(scene);
		GameObject bike = LegacyBike();
		FinishLine(200);
		GameObject track = Obj("Track", null);
		Track(track);
		Cameras(bike);
		Scenery();
		Obj("Capture", null).AddComponent<capture>();
		Obj("TutorialCheck", null).AddComponent<TutorialCheck>();
		Obj("CheckController", null).AddComponent<checkController>();
		Obj("Dummy", null).AddComponent<dummyClass>();
	}

	/// <summary>One of each track piece, each with what it moves.</summary>
	static void Track(GameObject track)
	{
		// The lift block at x 10 is moved on y, with its reference target four units up at (10,4).
		GameObject lift1 = Obj("Liftblock", track, 10, 0);
		TrackFill fill = Obj("TrackFill", track, 8, 0).AddComponent<TrackFill>();
		Box2D(fill.gameObject, true);
		fill.axisToMove = "y";
		fill.objectToMove = lift1;
		fill.refObject = Obj("LiftblockTarget", track, 10, 4);

		TrackFill2 fill2 = Obj("TrackFill2", track, 20, 0).AddComponent<TrackFill2>();
		Box(fill2.gameObject, false);
		fill2.axisToMove = "x";
		fill2.objectToMove = Obj("Bridge", track, 22, 0);
		fill2.refObject = Obj("BridgeTarget", track, 26, 0);

		TrackFill3 fill3 = Obj("TrackFill3", track, 30, 0).AddComponent<TrackFill3>();
		Box2D(fill3.gameObject, true);
		fill3.axisToMove = "y";
		// Two steps start at y -3, and their targets are at y 0. Index i of objectToMove pairs
		// with index i of refObject.
		fill3.objectToMove = new[] { Obj("Step1", track, 31, -3), Obj("Step2", track, 32, -3) };
		fill3.refObject = new[] { Obj("Step1Target", track, 31, 0), Obj("Step2Target", track, 32, 0) };

		Rotatetrack rt = Obj("Rotatetrack", track, 40, 0).AddComponent<Rotatetrack>();
		Box(rt.gameObject, false);
		rt.parent = Obj("RotateParts", track, 41, 0).transform;
		Objs(rt.parent.gameObject, "RotatePart1", "RotatePart2");
		rt.axisname = "z";
		rt.rotationvalue = 90;
		rt.tweentime = 1;

		Rotatethistrack rtt = Obj("Rotatethistrack", track, 50, 0).AddComponent<Rotatethistrack>();
		Box(rtt.gameObject, false);
		rtt.axisname = "z";
		rtt.rotationvalue = 45;
		rtt.tweentime = 1;

		GameObject circle = Obj("Circle", track, 60, 0);
		circleComponent1 cc = Obj("circleComponent1", circle).AddComponent<circleComponent1>();
		Box(cc.gameObject, false);
		// The circle's target is a child of its own parent at (64,4), not of the circle.
		cc.targetObj = Obj("CircleTarget", Obj("CircleTargetParent", track, 64, 4)).transform;
		cc.delay = 0.5f;

		fallingCube fc = Obj("fallingCube", Obj("FallingBlock", track, 70, 0)).AddComponent<fallingCube>();
		Box2D(fc.gameObject, false);

		fallingObjectTrigger fo = Obj("fallingObjectTrigger", track, 80, 0).AddComponent<fallingObjectTrigger>();
		Box(fo.gameObject, false);
		fo.objtoFall = Obj("FallingBlocks", track, 82, 0);
		Objs(fo.objtoFall, "FallingBlock1", "FallingBlock2");

		enablerigids er = Obj("enablerigids", track, 90, 0).AddComponent<enablerigids>();
		Box(er.gameObject, true);
		er.blastobj = Obj("Wall", track, 92, 0).transform;
		// The wall's bricks get solid colliders that start disabled. The blast effect is
		// registered as a prefab.
		foreach (GameObject brick in Objs(er.blastobj.gameObject, "Brick1", "Brick2")) Box(brick, false).enabled = false;
		er.blasteffect = Prefab("BlastEffect").transform;

		GameObject lift = Obj("Lift", track, 100, 0);
		// The lift's Loopmove starts disabled. Its child enabellift holds a solid collider.
		lift.AddComponent<Loopmove>().enabled = false;
		Box(Obj("enabellift", lift), false).gameObject.AddComponent<enabellift>();

		gearrotate gear = Obj("gearrotate", track, 110, 0).AddComponent<gearrotate>();
		Box(gear.gameObject, false);
		gear.dirZ = true;
		gear.speed = 2;

		Particlecreator pc = Obj("Particlecreator", track, 120, 0).AddComponent<Particlecreator>();
		Box(pc.gameObject, false);
		pc.effect = Prefab("SparkEffect");
		pc.Timet = 0.5f;
		pc.Destroytime = 1;
		Objs(pc.gameObject, "Spark1", "Spark2");

		// A falling cube starts at (130,5) with a Rigidbody.
		GameObject cube = Obj("createcubes", track, 130, 5);
		cube.AddComponent<Rigidbody>();
		cube.AddComponent<createcubes>();
		Obj("destroyThisTimed", track).AddComponent<destroyThisTimed>();
		activateWithDelay ad = Obj("activateWithDelay", track).AddComponent<activateWithDelay>();
		ad.activateThis = Page("DelayedSign", track, false);
	}

	static void Cameras(GameObject bike)
	{
		// Camera.main resolves to the camera LegacyFrame made, and two scripts are added to it.
		Camera.main.gameObject.AddComponent<camControlKran>();
		Camera.main.gameObject.AddComponent<camnew10>().NeedMouseOver = true;
		Obj("Player1", null);
		Obj("Followcam", null, 0, 3, -6).AddComponent<camfollow>();
		// The air camera starts at (1300,23,30) and holds the bike's transform.
		Obj("Aircam", null, 1300, 23, 30).AddComponent<camera>().player = bike.transform;
		GameObject crate = Obj("Crate", null, 0, 0, 5);
		Box(crate, false);
		crate.AddComponent<Rigidbody>();
	}

	static void Scenery()
	{
		CarRevolveAnim car = Obj("Car", null).AddComponent<CarRevolveAnim>();
		car.y = 2;
		GameObject sky = Obj("Sky", null);
		sky.AddComponent<Renderer>().sharedMaterial = new Material("sky");
		sky.AddComponent<Forscrolling>().speed = 0.1f;
		GameObject water = Obj("Water", null);
		water.AddComponent<Renderer>().sharedMaterial = new Material("water");
		water.AddComponent<WaterMovement>();
		GameObject waves = Obj("Waves", null);
		Mesh mesh = new Mesh();
		// Three vertices and no triangles are set.
		mesh.vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 0, 1) };
		waves.AddComponent<MeshFilter>().sharedMesh = mesh;
		waves.AddComponent<Waves>();
		ChangeWater change = Obj("ChangeWater", null).AddComponent<ChangeWater>();
		// Water1 starts active and Water2 inactive.
		change.waters = new[] { Obj("Water1", null), Page("Water2", null, false) };
	}

	// ---- legacy menu and results ----

	static void LegacyMenu()
	{
		MainCamera("Main Camera", -10);
		Obj("Menu", null).AddComponent<Menu>();
		Obj("MenuVallavex", null).AddComponent<Menu_Vallavex>();
		GameObject buttons = Obj("Menubuttons", null);
		Gui("Userlevels", buttons, 0.4f, 0.4f);
		Gui("Play", buttons, 0.4f, 0.6f);
		for (int i = 1; i <= 3; i++) Gui("Bike" + i, buttons, 0.2f * i, 0.2f);
		BikeParts(Obj("MenuBike", null));

		GameObject popup = Obj("Userlvlpopup", null, 0, -1.5f);
		popup.AddComponent<UserlvlBtns>();
		Gui("uselvlpopupclose", popup, 0.9f, 0.85f, 50, 50);
		Gui("Download", popup, 0.3f, 0.7f);
		Gui("create", popup, 0.6f, 0.7f);
		Gui("nextDownTabs", popup, 0.9f, 0.5f, 50, 50);
		Gui("prevDownTabs", popup, 0.02f, 0.5f, 50, 50);
		// The groups sit at different x offsets. downTab1 to 5 go in Group1 and 6 to 10 in Group2,
		// at x = ((i-1) % 5)·0.15. For example, downTab7 is at 0.15 within Group2.
		GameObject group1 = Obj("Group1", popup, 0.1282493f, 0);
		GameObject group2 = Obj("Group2", popup, 1.19058f, 0);
		for (int i = 1; i <= 10; i++) Gui("downTab" + i, i <= 5 ? group1 : group2, ((i - 1) % 5) * 0.15f, 0.5f, 80, 40);
		Gui("popupDown", popup, 0.1f, 0.1f, 60, 30);
		Gui("popupTop", popup, 0.1f, 0.95f, 60, 30);
		Gui("popupBgBottom", popup, 0.5f, 0.05f, 60, 30);

		Obj("Createpopup", null, 0, -1.5f);
		Obj("Downloadpopup", null, 0, -1.5f);
		Obj("CreatedList", null).AddComponent<createlevelsscroll>().createbuttonsholder = Obj("CreatedRows", null);
		Obj("DownloadedList", null).AddComponent<downloadlevelsscroll>().downloadbuttonsholder = Obj("DownloadedRows", null);
		SliderControlVertical board = Obj("LevelBoardList", null).AddComponent<SliderControlVertical>();
		board.levelBoard = Obj("LevelBoard", null);
		// Loaded by the name under which AddPrefabs registered the Tile row.
		board.tile = (GameObject)Resources.Load("Tile");
		LevelParser parser = Obj("LevelParser", null).AddComponent<LevelParser>();
		parser.loadingscreen = Page("LoadingScreen", null, false);
	}

	static void NewLevelComplete()
	{
		MainCamera("Main Camera", -10);
		GameObject results = Obj("NewLevelComplete", null);
		results.AddComponent<AudioSource>();
		string[] names = { "Bg", "Box", "Moregames", "Fb", "Next", "Replay", "Coins", "Footerup", "Home", "Title", "Createnew", "LevelscoreGui" };
		// Four columns: x = 0.05 + 0.24·(i % 4) and y = 0.1 + 0.3·(i / 4). The 12 names fill three
		// rows; for example, "Home" (i = 8) is at (0.05, 0.7).
		for (int i = 0; i < names.Length; i++) Gui(names[i], results, 0.05f + (i % 4) * 0.24f, 0.1f + (i / 4) * 0.3f);
		GameObject texts = Obj("ResultTexts", null);
		foreach (string label in new[] { "Scorelevel", "Totallevelscore", "Timebonus", "Flipsscore", "Cash" }) Label(label, texts, 0.5f, 0.5f, "");
		// The results script is added after the textures and labels exist.
		results.AddComponent<NormalLevelcomplete>();

		GameObject fit = Obj("Fitpanel", null);
		// The background is tagged "bg". The slider is a child of the fit panel.
		Gui("Background", fit, 0, 0).tag = "bg";
		Gui("Shopbutton", fit, 0.5f, 0.5f, 200, 100);
		fit.AddComponent<FixItFit>().verticalslider = Obj("Slider", fit);
		Gui("Shop", Obj("Panel", null), 0.1f, 0.1f, 640, 80).AddComponent<fittext>();
	}
}
