// Legacy stunt levels, scenes "LEVEL<n>" and "NewLevelComplete", with the results rules.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LegacyTests : GameTest
{
	static string Scene() { return SceneManager.GetActiveScene().name; }
	static Vector3 Pos(string name) { return Find(name).transform.position; }
	static string Text(string name) { return Find(name).GetComponent<GUIText>().text; }
	/// <summary>
	/// Counts every scene object with exactly this name, so spawned copies are matched by their
	/// "(Clone)" names.
	/// </summary>
	static int Count(string name) { return Engine.SceneObjects().Count(g => g.name == name); }
	/// <summary>
	/// True when the last frame's IMGUI record holds a button whose text starts with Pause; pause
	/// controls that are hidden are simply not drawn.
	/// </summary>
	static bool PauseButtonShown() { return Engine.Drawn.Any(d => d.StartsWith("button [Pause]")); }

	/// <summary>The text of the timer label that IMGUI drew last frame, or null.</summary>
	static string Timer()
	{
		// Takes the first drawn entry that starts with "label" and returns the part between its
		// first two double quotes, so a record like label "01:05" yields 01:05; null means no
		// label was drawn.
		string d = Engine.Drawn.FirstOrDefault(x => x.StartsWith("label"));
		return d == null ? null : d.Split('"')[1];
	}

	/// <summary>
	/// Issues the key command once per count, so the key acts for that many steps in a row rather
	/// than once.
	/// </summary>
	static void Hold(string key, int frames) { for (int i = 0; i < frames; i++) Do("key " + key); }

	// IMGUI's pause button is at x 1207.5..1271.5, y 13..77 from the top.
	const string PauseButton = "click 1240 675";

	/// <summary>
	/// Waits 3.1 s first because every pause test clicks only after that point, then 1.1 s more so
	/// the pause's one-second delay has passed and time has stopped. The click 1240 675 falls in
	/// the button's 13..77 band when y counts from the bottom of a 720-pixel-high screen: 720 − 675
	/// = 45.
	/// </summary>
	static void Pause() { Do("wait 3.1", PauseButton, "wait 1.1"); }

	// ---- the level's screen ----

	[Fact]
	public void TheTimerLabelStartsAtATapAndShowsMinutesAndSeconds()
	{
		Start("LEVEL1");
		Do("wait 1");
		// No timer is drawn before the first tap, though the pause button already is.
		Assert.Null(Timer());
		Assert.True(PauseButtonShown());
		Do("click 900 300");
		// The tap starts the clock at zero.
		Assert.Equal("00:00", Timer());
		Do("wait 65.5");
		// 65.5 s shows as 01:05: the whole minutes, then the remaining whole seconds, with the
		// half second dropped.
		Assert.Equal("01:05", Timer());
		NoExceptions();
	}

	[Fact]
	public void PauseStopsTimeAfterOneSecondAndContinueResumes()
	{
		Start("LEVEL1");
		Do("wait 3.1", PauseButton);
		Assert.True(Leveltarget.ispaused);
		// The click moves Controls to x 10 and drops the timer and the pause button from the drawn
		// GUI at once.
		Assert.Equal(10f, Pos("Controls").x);
		Assert.Null(Timer());
		Assert.False(PauseButtonShown());
		// Time is still running 0.9 s after the click and has stopped, with audio muted, by 1.1 s,
		// so the freeze comes about one second late.
		Do("wait 0.9");
		Assert.Equal(1f, Time.timeScale);
		Do("wait 0.2");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0f, AudioListener.volume);
		// The continue panel slides in to x 0.28 while paused.
		Assert.Equal(0.28f, Pos("Pausecontinue").x, 3);

		// Continue restores time and volume in the same step and brings Controls back to x 0; 0.3
		// s later the panel is back at 1.5 and the GUI is drawn again.
		Do("click " + At("Pausecontinue"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(0f, Pos("Controls").x);
		Do("wait 0.3");
		Assert.Equal(1.5f, Pos("Pausecontinue").x, 3);
		Assert.True(PauseButtonShown());
		Assert.NotNull(Timer());
		NoExceptions();
	}

	[Fact]
	public void ContinueWithinThePausesFirstSecondKeepsTimeRunning()
	{
		Start("LEVEL1");
		Do("wait 3.1", PauseButton, "wait 0.8");
		// Continue comes at 0.8 s, before the delayed freeze; checking 0.5 s later, 1.3 s after
		// the pause, shows that the pending freeze never happens.
		Do("click " + At("Pausecontinue"), "wait 0.5");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void PauseHomeGoesToTheMenuWithTimeRunning()
	{
		Start("LEVEL1");
		Pause();
		// timeScale and AudioListener.volume are global, so Home has to put them back or the menu
		// would open frozen and silent.
		Do("click " + At("Pausehome"), "wait 0.1");
		Assert.Equal("Menu", Scene());
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void PauseReplayRestartsTheLevelWhereTheBikeWas()
	{
		Start("LEVEL1");
		Pause();
		// Moves the bike while paused; after the replay reload a fresh Leveltarget exists, yet the
		// bike still stands at (50, 2, 0) and isreset is set.
		Find("Bike").transform.position = new Vector3(50, 2, 0);
		GameObject old = Find("Leveltarget");
		Do("click " + At("Pausereplay"), "wait 0.1");
		Assert.Equal("LEVEL1", Scene());
		Assert.NotSame(old, Find("Leveltarget"));
		Assert.Equal(new Vector3(50, 2, 0), Pos("Bike"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Leveltarget.isreset);
		NoExceptions();
	}

	[Fact]
	public void TheLevelReplayAndHomeButtonsWorkDuringPlay()
	{
		Start("LEVEL1");
		Do("wait 3.1");
		GameObject old = Find("Leveltarget");
		// LevelReplay reloads the scene during play, leaving Introcam.isskiped false and setting
		// Leveltarget.skipIt.
		Do("click " + At("LevelReplay"), "wait 0.1");
		Assert.NotSame(old, Find("Leveltarget"));
		Assert.False(Introcam.isskiped);
		Assert.True(Leveltarget.skipIt);
		Do("click " + At("LevelHome"), "wait 0.1");
		Assert.Equal("Menu", Scene());
	}

	[Fact]
	public void LevelOneHintsFollowTheControlsInOrder()
	{
		Start("LEVEL1");
		// Two 3 s waits bring up the first hint, Accelhelp, at y 0.25.
		Do("wait 3", "wait 3");
		Assert.Equal(0.25f, Pos("Accelhelp").y, 2);
		// DownArrow is not this hint's key, so the count stays at 0; UpArrow then advances it.
		Do("key DownArrow");
		Assert.Equal(0, Leveltarget.count);
		Do("key UpArrow", "wait 3");
		Assert.Equal(1, Leveltarget.count);
		// A finished hint parks at y -1.5 as the next comes in: accelerate, brake, right and left
		// in that order, leaving the count at 4.
		Assert.Equal(-1.5f, Pos("Accelhelp").y, 2);
		Assert.Equal(0.05f, Pos("Brakehelp").y, 2);
		Do("key DownArrow", "wait 3");
		Assert.Equal(-1.5f, Pos("Brakehelp").y, 2);
		Assert.Equal(0.25f, Pos("Righthelp").y, 2);
		Do("key RightArrow", "wait 3");
		Assert.Equal(0.05f, Pos("Lefthelp").y, 2);
		Do("key LeftArrow", "wait 3");
		Assert.Equal(4, Leveltarget.count);
		Assert.Equal(-1.5f, Pos("Righthelp").y, 2);
		Assert.Equal(-1.5f, Pos("Lefthelp").y, 2);
		// Space starts a boost that has ended by 1.2 s; the boost hint then shows and is parked
		// again 4 s later.
		Do("key Space");
		Assert.True(Leveltarget.isboost);
		Do("wait 1.2");
		Assert.False(Leveltarget.isboost);
		Assert.Equal(0.25f, Pos("Boosthelp").y, 2);
		Do("wait 4");
		Assert.Equal(-1.5f, Pos("Boosthelp").y, 2);
		NoExceptions();
	}

	[Fact]
	public void EachFullTurnOfTheBikeScoresOneFlip()
	{
		Start("LEVEL2");
		// 60 held steps of LeftArrow tilt the bike without a full turn; the score reaches 1 by the
		// 70th step.
		Hold("LeftArrow", 60);
		Assert.Equal(0, Motorcycle_Controller.score);
		Assert.NotEqual(0f, Find("Bike").transform.eulerAngles.z);
		Hold("LeftArrow", 10);
		Assert.Equal(1, Motorcycle_Controller.score);
		// Turning the other way counts too: 75 steps of RightArrow bring the score to 2.
		Hold("RightArrow", 75);
		Assert.Equal(2, Motorcycle_Controller.score);
	}

	// ---- the finish line ----

	[Fact]
	public void TheFrontWheelAtTheFinishFiresFireworksAndOpensTheResults()
	{
		Start("LEVEL1");
		Do("wait 3.1");
		// Sets the front wheel's contact with the finish line directly rather than through a touch
		// command.
		Engine.Contact(Find("Finishline"), Find("front wheel"), true);
		Do("wait 0.1");
		// 0.1 s after the finish the controls are moved away, the finish flag is set, the timer is
		// gone and the level's clip is still loaded.
		Assert.Equal(10f, Pos("Controls").x);
		Assert.True(Finishblast.isfinished);
		Assert.Null(Timer());
		Assert.Equal("level1", Find("Leveltarget").GetComponent<AudioSource>().clip.name);
		// Firework counts after the contact are 2 at 0.6 s, 3 at 1.3 s and 1 at 2.6 s; the level
		// is still up at 4.1 s and the results scene is open at 4.4 s.
		Do("wait 0.5");
		Assert.Equal(2, Count("FireworksEffect(Clone)"));
		Do("wait 0.7");
		Assert.Equal(3, Count("FireworksEffect(Clone)"));
		Do("wait 1.3");
		Assert.Equal(1, Count("FireworksEffect(Clone)"));
		Do("wait 1.5");
		Assert.Equal("LEVEL1", Scene());
		Do("wait 0.3");
		Assert.Equal("NewLevelComplete", Scene());
		NoExceptions();
	}

	[Fact]
	public void AfterLevel13TheFinishOpensGamewin()
	{
		Start("LEVEL13");
		// The same 4.4 s delay as in LEVEL1, but level 13 ends on Gamewin.
		Engine.Contact(Find("Finishline"), Find("front wheel"), true);
		Do("wait 4.4");
		Assert.Equal("Gamewin", Scene());
	}

	[Fact]
	public void OnlyTheFrontWheelOfAnUncrashedBikeFinishes()
	{
		Start("LEVEL1");
		// A rear wheel contact does not finish.
		Engine.Contact(Find("Finishline"), Find("rear wheel"), true);
		Do("wait 0.1");
		Assert.False(Finishblast.isfinished);
		// Touching the head collider with Crate crashes the bike and enables Levelfail.
		Do("touch HeadCollision Crate");
		Assert.True(Motorcycle_Controller.crash);
		Assert.True(Find("Levelfail").GetComponent<Levelfail>().enabled);
		// After a crash even the front wheel finishes nothing: 4.5 s later the controls are in
		// place, no fireworks exist and the level is still loaded.
		Engine.Contact(Find("Finishline"), Find("front wheel"), true);
		Do("wait 4.5");
		Assert.False(Finishblast.isfinished);
		Assert.Equal(0f, Pos("Controls").x);
		Assert.Equal(0, Count("FireworksEffect(Clone)"));
		Assert.Equal("LEVEL1", Scene());
	}

	// ---- the results ----

	static void Results(int score, int flips, int rest, int cash)
	{
		// Sets the statics the results scene reads and only then loads it; Timetoassign is fixed
		// at 90 in every results test.
		Leveltarget.Scoretoassign = score;
		Motorcycle_Controller.score = flips;
		Leveltarget.Timetoassign = 90;
		Leveltarget.roundedRestSeconds = rest;
		PlayerPrefs.SetInt(gameEnum.Earnedcash, cash);
		Start("NewLevelComplete");
	}

	[Fact]
	public void ResultsAddFlipsAndTheFullBonusAtTheTargetTimeAndHalfTheTotalToCash()
	{
		// savepos is given a non-zero value so that its reset to zero by the results scene can be
		// seen.
		triggercheck.savepos = new Vector3(5, 1, 0);
		// Worked: 3 flips give 30 and rest -90 gives 3000, so the total is 5001 + 30 + 3000 =
		// 8031; cash is 100 plus half the total in whole numbers, 100 + 4015 = 4115, and that sum
		// is saved.
		Results(5001, 3, -90, 100);
		Assert.Equal("5001", Text("Scorelevel"));
		Assert.Equal("30", Text("Flipsscore"));
		Assert.Equal("3000", Text("Timebonus"));
		Assert.Equal("8031", Text("Totallevelscore"));
		Assert.Equal("4115", Text("Cash"));
		Assert.Equal(4115, PlayerPrefs.GetInt(gameEnum.Earnedcash));
		Assert.Equal(Vector3.zero, triggercheck.savepos);
		Assert.True(Leveltarget.isreset);
		// By 2.1 s the four numbers are also drawn as IMGUI labels.
		Do("wait 2.1");
		foreach (string label in new[] { "5001", "30", "3000", "8031" })
			Assert.Contains(Engine.Drawn, d => d.StartsWith("label \"" + label + "\""));
		NoExceptions();
	}

	[Fact]
	public void OneSecondOverTheTargetTimeGivesThe1000Bonus()
	{
		// Rest 91 gives the 1000 bonus: 5000 + 1000 = 6000, and half of that, 3000, is added to
		// the zero cash.
		Results(5000, 0, 91, 0);
		Assert.Equal("1000", Text("Timebonus"));
		Assert.Equal("6000", Text("Totallevelscore"));
		Assert.Equal(3000, PlayerPrefs.GetInt(gameEnum.Earnedcash));
	}

	[Fact]
	public void ResultClicksWaitThreeSecondsThenHomeGoesToTheMenu()
	{
		Results(5000, 0, -10, 0);
		// A Home click at 2.8 s is ignored; clicked again at 3.0 s it opens the menu with level
		// number 1.
		Do("wait 2.7");
		Do("click " + At("Home"), "wait 0.1");
		Assert.Equal("NewLevelComplete", Scene());
		Do("wait 0.2");
		Do("click " + At("Home"), "wait 0.1");
		Assert.Equal("Menu", Scene());
		Assert.Equal(1, Menu.Levelnumber);
	}

	[Fact]
	public void NextGoesThroughTheMenuToTheNextLevel()
	{
		Results(5000, 0, -10, 0);
		// After the 3 s lock, Next passes through the menu, which loads LEVEL2 with level number 2
		// and clears islevelcomplete.
		Do("wait 3.1");
		Do("click " + At("Next"), "wait 0.1");
		Assert.Equal("LEVEL2", Scene());
		Assert.Equal(2, Menu.Levelnumber);
		Assert.False(Menu.islevelcomplete);
	}

	[Fact]
	public void ReplayReloadsTheLevelByItsNumber()
	{
		Start("LEVEL4");
		// A real finish through touch, 4.4 s to the results and 3.1 s more before clicks count, so
		// Replay reloads LEVEL4 from its stored number.
		Do("touch Finishline front wheel", "wait 4.4", "wait 3.1");
		Do("click " + At("Replay"), "wait 0.1");
		Assert.Equal("LEVEL4", Scene());
	}

	[Fact]
	public void CreatenewOpensTheEditorThroughTheMenu()
	{
		Results(5000, 0, -10, 0);
		Do("wait 3.1");
		// Createnew reaches the editor through the menu and clears Iscreatenew on the way.
		Do("click " + At("Createnew"), "wait 0.1");
		Assert.Equal("LevelEditor", Scene());
		Assert.False(Menu.Iscreatenew);
	}

	// ---- track pieces, cameras, scenery, skins, capture, fitting and small starts ----

	static float Turned(float from, float to) { return ((to - from) % 360f + 360f) % 360f; }

	[Fact]
	public void TrackPiecesMoveAndTurnWhenTheBikeTouchesThem()
	{
		Start("LEVEL2");
		// Touch commands serve the first and third fill pieces and direct contacts the rest;
		// Circle's position is noted after the Crate touch.
		Do("touch TrackFill coll_front_wheel", "touch TrackFill3 coll_front_wheel");
		Engine.Contact(Find("TrackFill2"), Find("front wheel"), true);
		Engine.Contact(Find("Rotatetrack"), Find("front wheel"), true);
		Engine.Contact(Find("Rotatethistrack"), Find("rear wheel"), true);
		Do("touch circleComponent1 Crate");
		Vector3 circle = Pos("Circle");
		Do("wait 0.1");
		// Step1 has started rising 0.1 s in while Step2 still sits at -3.
		Assert.True(Pos("Step1").y > -2.5f);
		Assert.Equal(-3f, Pos("Step2").y);
		Do("wait 0.3");
		// 0.4 s in, Circle has not moved and RotatePart1 is unturned: the front wheel on
		// Rotatetrack does not start it, the rear wheel contact next does.
		Assert.Equal(circle, Pos("Circle"));
		Assert.Equal(0f, Find("RotatePart1").transform.eulerAngles.z);
		Engine.Contact(Find("Rotatetrack"), Find("rear wheel"), true);
		// After 1.1 s more: Liftblock at y 4, Bridge at x 26, both steps at 0, both rotating parts
		// at 90°, Rotatethistrack at 45° and Circle past x 61.
		Do("wait 1.1");
		Assert.Equal(4f, Pos("Liftblock").y, 3);
		Assert.Equal(26f, Pos("Bridge").x, 3);
		Assert.Equal(0f, Pos("Step1").y, 3);
		Assert.Equal(0f, Pos("Step2").y, 2);
		Assert.Equal(90f, Find("RotatePart1").transform.eulerAngles.z, 1);
		Assert.Equal(90f, Find("RotatePart2").transform.eulerAngles.z, 1);
		Assert.Equal(45f, Find("Rotatethistrack").transform.eulerAngles.z, 1);
		Assert.True(Pos("Circle").x > 61f);

		// With both contacts ended, the parts hold 90° for 9.8 s and are back at 0 by 10.1 s, and
		// Circle is at rest.
		Engine.Contact(Find("Rotatetrack"), Find("rear wheel"), false);
		Engine.Contact(Find("Rotatethistrack"), Find("rear wheel"), false);
		Do("wait 9.8");
		Assert.Equal(90f, Find("RotatePart1").transform.eulerAngles.z, 1);
		Do("wait 0.3");
		Assert.Equal(0f, Find("RotatePart1").transform.eulerAngles.z, 1);
		Assert.Equal(0f, Find("RotatePart2").transform.eulerAngles.z, 1);
		Assert.Equal(0f, Find("Rotatethistrack").transform.eulerAngles.z, 1);
		circle = Pos("Circle");
		Do("wait 0.5");
		Assert.Equal(circle, Pos("Circle"));
		NoExceptions();
	}

	[Fact]
	public void TrackPiecesFallBreakSpawnAndResetOnTheirOwn()
	{
		Start("LEVEL2");
		Vector3 cube = Pos("createcubes");
		// Crate touches and front wheel contacts leave the lift's Loopmove off; the rear wheel
		// contact on enabellift turns it on.
		Do("touch fallingCube coll_front_wheel", "touch Particlecreator Crate", "touch enabellift Crate");
		Engine.Contact(Find("fallingObjectTrigger"), Find("front wheel"), true);
		Engine.Contact(Find("enablerigids"), Find("front wheel"), true);
		Assert.False(Find("Lift").GetComponent<Loopmove>().enabled);
		Engine.Contact(Find("enabellift"), Find("rear wheel"), true);
		Assert.True(Find("Lift").GetComponent<Loopmove>().enabled);
		// Parents the bike to the gear so that the end of their contact can be seen to unparent
		// it.
		Find("Bike").transform.SetParent(Find("gearrotate").transform);
		Engine.Contact(Find("gearrotate"), Find("Bike"), false);
		Assert.Null(Find("Bike").transform.parent);
		// FallingBlock has no Rigidbody yet at 0.3 s; by 0.6 s all three blocks have one and fall
		// with vertical speed between -12 and -4, two sparks exist and the lift has risen.
		Do("wait 0.3");
		Assert.Null(Find("FallingBlock").GetComponent<Rigidbody>());
		Assert.Equal(0, Count("SparkEffect(Clone)"));
		Do("wait 0.3");
		foreach (string block in new[] { "FallingBlock", "FallingBlock1", "FallingBlock2" })
			Assert.InRange(Find(block).GetComponent<Rigidbody>().velocity.y, -12f, -4f);
		Assert.Equal(2, Count("SparkEffect(Clone)"));
		Assert.True(Pos("Lift").y > 0f);
		Assert.Equal(0, Count("BlastEffect(Clone)"));
		// Two blasts appear by 1.1 s; Brick1 is left with mass 0.1 and moving, Brick2's collider
		// is on and DelayedSign is not there yet.
		Do("wait 0.5");
		Assert.Equal(2, Count("BlastEffect(Clone)"));
		Rigidbody brick = Find("Brick1").GetComponent<Rigidbody>();
		Assert.Equal(0.1f, brick.mass);
		Assert.NotEqual(Vector3.zero, brick.velocity);
		Assert.True(Find("Brick2").GetComponent<Collider>().enabled);
		Assert.Null(GameObject.Find("DelayedSign"));
		// Sparks are gone by 1.6 s and blasts by 2.2 s, when DelayedSign has appeared; the gear
		// turns 10° in the next 0.1 s.
		Do("wait 0.5");
		Assert.Equal(0, Count("SparkEffect(Clone)"));
		Do("wait 0.6");
		Assert.Equal(0, Count("BlastEffect(Clone)"));
		Find("DelayedSign");
		float gear = Find("gearrotate").transform.eulerAngles.z;
		Do("wait 0.1");
		Assert.Equal(10f, Turned(gear, Find("gearrotate").transform.eulerAngles.z), 2);

		// Knocks createcubes away and sets it falling; within 4 s it is back at its start with no
		// velocity, and destroyThisTimed, present now, is gone.
		Find("createcubes").transform.position = new Vector3(130, -20, 0);
		Find("createcubes").GetComponent<Rigidbody>().velocity = new Vector3(0, -5, 0);
		Find("destroyThisTimed");
		Do("wait 4");
		Assert.Equal(cube, Pos("createcubes"));
		Assert.Equal(Vector3.zero, Find("createcubes").GetComponent<Rigidbody>().velocity);
		Assert.Null(GameObject.Find("destroyThisTimed"));
		NoExceptions();
	}

	[Fact]
	public void CamerasFollowTurnAndDrag()
	{
		Start("LEVEL2");
		// Crate touching the front wheel keeps the bike grounded for the camera checks.
		Do("touch Crate front wheel");
		Do("wait 3");
		Assert.Equal(180f, Find("Followcam").transform.eulerAngles.y, 0);
		// One step per press: ten P presses leave the angle at 190, then four O presses take it to
		// 186.
		Hold("P", 10);
		Assert.Equal(190f, camfollow.angle);
		Hold("O", 4);
		Assert.Equal(186f, camfollow.angle);
		Do("wait 3");
		// After 3 s the follow camera's yaw is 174, which is 360 − 186; Player1's yaw follows the
		// bike's 90 within 0.1 s.
		Assert.Equal(174f, Find("Followcam").transform.eulerAngles.y, 0);
		Find("Bike").transform.eulerAngles = new Vector3(0, 90, 0);
		Do("wait 0.1");
		Assert.Equal(90f, Find("Player1").transform.eulerAngles.y, 1);

		// Grounded, Aircam sits at z about 4; once the wheel leaves the crate the bike is
		// airborne, and 3 s later Aircam is at about 10.
		float grounded = Pos("Aircam").z;
		Do("leave Crate front wheel");
		Assert.True(wheelalignment.isair);
		Do("wait 3");
		Assert.InRange(grounded, 3.5f, 4.5f);
		Assert.InRange(Pos("Aircam").z, 9.5f, 10.5f);

		// The crate stays at x 1.44 after this drag and the click; only with NeedMouseOver off
		// does a drag move it past 2.5.
		Do("drag 640 360 700 360");
		Assert.Equal(1.44f, Pos("Crate").x, 2);
		Do("click 710 360");
		Assert.Equal(1.44f, Pos("Crate").x, 2);
		Camera.main.GetComponent<camnew10>().NeedMouseOver = false;
		Do("drag 710 360 760 360");
		Assert.True(Pos("Crate").x > 2.5f);
		NoExceptions();
	}

	[Fact]
	public void SceneryScrollsWavesSpinsAndSwitchesWater()
	{
		Start("LEVEL2");
		Do("wait 1");
		// Offsets grow with time since start: sky 0.1 × t, water 0.7 × 0.15 × t; the instance
		// materials change while the shared ones keep zero.
		float t = Time.time;
		Renderer sky = Find("Sky").GetComponent<Renderer>();
		Assert.Equal(t * 0.1f, sky.material.mainTextureOffset.x, 4);
		Assert.Equal(Vector2.zero, sky.sharedMaterial.mainTextureOffset);
		Material water = Find("Water").GetComponent<Renderer>().material;
		Assert.Equal(t * 0.7f * 0.15f, water.mainTextureOffset.y, 4);
		Assert.Equal(0.5f, water.color.a);
		Assert.Equal(new Vector2(3, 3), water.mainTextureScale);
		// Vertex 1 of the instance waves mesh sits 0 to 0.3 above 10 × sin(t + 1); the shared mesh
		// keeps 0.
		MeshFilter waves = Find("Waves").GetComponent<MeshFilter>();
		Assert.InRange(waves.mesh.vertices[1].y - Mathf.Sin(t + 1) * 10, 0f, 0.3f);
		Assert.Equal(0f, waves.sharedMesh.vertices[1].y);
		// The car turns 10° per 0.1 s.
		float car = Find("Car").transform.eulerAngles.y;
		Do("wait 0.1");
		Assert.Equal(10f, Turned(car, Find("Car").transform.eulerAngles.y), 2);

		// Each O press swaps which of the two waters is active.
		GameObject[] waters = Find("ChangeWater").GetComponent<ChangeWater>().waters;
		Do("key O");
		Assert.False(waters[0].activeSelf);
		Assert.True(waters[1].activeSelf);
		Do("key O");
		Assert.True(waters[0].activeSelf);
		Assert.False(waters[1].activeSelf);

		SceneManager.LoadScene("2StuntmasterMenu");
		Do("wait 0.1");
		// Turned reports 345 for the spinner, which is 15° backwards in 0.1 s.
		float spin = Find("LoadingSpinner").transform.eulerAngles.z;
		Do("wait 0.1");
		Assert.Equal(345f, Turned(spin, Find("LoadingSpinner").transform.eulerAngles.z), 2);
		NoExceptions();
	}

	[Fact]
	public void TheBikeChosenInTheMenuSkinsItsPartsAfterAMomentAndThenTheLevelsBike()
	{
		string[] parts = { "seat", "fork", "seatbottom", "engine", "silencenprote", "frontfork", "handl_rod" };
		string[] textures = { "Seat", "Fork", "Seatbottom", "Engine", "Silencer", "Frontfork", "Handle" };
		Start("Menu");
		Menu.Levelnumber = 2;
		// After Bike3 is clicked the seat still has Seat1 at 0.7 s and Seat3 by 0.8 s, and
		// isbikeclicked is cleared.
		Do("click " + At("Bike3"), "wait 0.7");
		Assert.Equal("Seat1", Find("Part_seat").GetComponent<Renderer>().material.mainTexture.name);
		Do("wait 0.1");
		Assert.Equal("Seat3", Find("Part_seat").GetComponent<Renderer>().material.mainTexture.name);
		Assert.False(biketexturechange.isbikeclicked);
		// Play loads LEVEL2 from level number 2, and each listed part there wears its texture with
		// suffix 3.
		Do("click " + At("Play"), "wait 0.1");
		Assert.Equal("LEVEL2", Scene());
		for (int i = 0; i < parts.Length; i++)
			Assert.Equal(textures[i] + "3", Find("Part_" + parts[i]).GetComponent<Renderer>().material.mainTexture.name);
		NoExceptions();
	}

	[Fact]
	public void TwoScreenShotsAreKeptAsPngsUntilReset()
	{
		Start("LEVEL2");
		capture c = Find("Capture").GetComponent<capture>();
		Assert.Same(c, capture.Mee);
		// Three captures 0.02 s apart fill slots 1 and 2 only; slots 0 and 3 stay empty.
		for (int i = 0; i < 3; i++)
		{
			c.StartCoroutine(c.Capturedata1());
			Do("wait 0.02");
		}
		Assert.Null(capture.Photosarray[0]);
		Assert.Null(capture.Photosarray[3]);
		foreach (byte[] png in new[] { capture.Photosarray[1], capture.Photosarray[2] })
		{
			// A PNG stores its width in bytes 16–19 and its height in bytes 20–23, big-endian, so
			// each kept shot is 732 by 720.
			Assert.Equal(732, png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19]);
			Assert.Equal(720, png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23]);
		}
		// Resetcapture empties every slot, and the next capture goes to slot 1 again.
		c.Resetcapture();
		Assert.All(capture.Photosarray, p => Assert.Null(p));
		c.StartCoroutine(c.Capturedata1());
		Do("wait 0.02");
		Assert.NotNull(capture.Photosarray[1]);
		Assert.Null(capture.Photosarray[2]);
		NoExceptions();
	}

	[Fact]
	public void ScreenFittingScalesToTheScreenWidth()
	{
		// On a 1920 × 1080 screen Background's inset is centred and covers the screen, Shopbutton
		// is 300 × 150 centred, Shopa_Panel is 960 × 120 from its corner, and no Shop object is
		// active.
		Engine.SetScreen(1920, 1080);
		Start("NewLevelComplete");
		Assert.Equal(new Rect(-960, -540, 1920, 1080), Find("Background").GetComponent<GUITexture>().pixelInset);
		Assert.Equal(new Rect(-150, -75, 300, 150), Find("Shopbutton").GetComponent<GUITexture>().pixelInset);
		Assert.Null(GameObject.Find("Shop"));
		Assert.Equal(new Rect(0, 0, 960, 120), Find("Shopa_Panel").GetComponent<GUITexture>().pixelInset);
		NoExceptions();
	}

	[Fact]
	public void EmailAddressesAreCheckedAgainstThePattern()
	{
		// The first three forms are accepted; an unlisted ending, a missing ending, a leading dot,
		// a space, an empty string and null are all rejected.
		Assert.True(emailValidator.IsValidEmail("rider.one@stunts.com"));
		Assert.True(emailValidator.IsValidEmail("a-b@mail.example.museum"));
		Assert.True(emailValidator.IsValidEmail("x@site.in"));
		Assert.False(emailValidator.IsValidEmail("x@site.xyz"));
		Assert.False(emailValidator.IsValidEmail("rider@stunts"));
		Assert.False(emailValidator.IsValidEmail(".rider@stunts.com"));
		Assert.False(emailValidator.IsValidEmail("rider stunts@site.com"));
		Assert.False(emailValidator.IsValidEmail(""));
		Assert.False(emailValidator.IsValidEmail(null));
	}

	[Fact]
	public void SmallStartsPrintResetAndShowTheirValues()
	{
		// Both values are set before the start so that its reset can be seen.
		TutorialCheck.HelpCount = 3;
		checkController.gameObjectSelected = new GameObject("Picked");
		Start("LEVEL2");
		// Starting LEVEL2 logs 55, zeroes HelpCount, turns tutorial mode on and clears
		// gameObjectSelected.
		Assert.Contains("55", Engine.Log);
		Assert.Equal(0, TutorialCheck.HelpCount);
		Assert.True(TutorialCheck.inTutorialMoode);
		// ReferenceEquals skips Unity's overloaded ==, under which a destroyed object also equals
		// null, so this proves the field itself was cleared.
		Assert.True(ReferenceEquals(checkController.gameObjectSelected, null));

		// LEVEL_USERS clears UserCreatedLevelComple on load and sets startTime to the load time.
		BodyTriggerCs.UserCreatedLevelComple = true;
		Do("wait 1");
		SceneManager.LoadScene("LEVEL_USERS");
		Do("wait 0.02");
		Assert.False(BodyTriggerCs.UserCreatedLevelComple);
		Assert.Equal(Time.time, Leveltarget.startTime);

		SceneManager.LoadScene("2StuntmasterMenu");
		Do("wait 0.02");
		// The menu starts windowed; SessionCount is blank at 0.42 s and shows SessionCount=1 at
		// 0.62 s, and by 1.12 s the screen is full and the choice saved as 1, which a reload
		// keeps.
		Assert.False(Screen.fullScreen);
		UnityEngine.UI.Text count = Find("SessionCount").GetComponent<UnityEngine.UI.Text>();
		Do("wait 0.4");
		Assert.Equal("", count.text);
		Do("wait 0.2");
		Assert.Equal("SessionCount=1", count.text);
		Do("wait 0.5");
		Assert.True(Screen.fullScreen);
		Assert.Equal(1, PlayerPrefs.GetInt("EnableFullScreen"));
		SceneManager.LoadScene("2StuntmasterMenu");
		Do("wait 0.02");
		Assert.True(Screen.fullScreen);
	}
}
