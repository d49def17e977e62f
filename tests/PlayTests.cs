// BikeMaster play, scene "1GamePlay", with the score, unlock and reward rules.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts a scene with the GameTest helpers, drives it with scripted touch, wait, press
/// and click steps, and then checks scene objects, GameController statics, saved prefs and the coin
/// count. The steps in one Do call run in the order given, so a trailing wait lets timed pages
/// appear before the asserts run. Some tests set static state before Start, such as SelectedLevel,
/// levelToLoad, levelscores or the unlocked-level pref, so the scene reads it when it loads.
/// </summary>
public class PlayTests : GameTest
{
	/// <summary>
	/// Returns the text of entry i in the controller's summaryTxts; the tests read entries 0 to 2
	/// of the level-complete summary.
	/// </summary>
	static string Summary(int i) { return GameController.Instance.summaryTxts[i].text; }
	/// <summary>
	/// Reads the active scene's name, to check which scene a button loaded.
	/// </summary>
	static string Scene() { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; }

	[Fact]
	public void FinishingLevelOneSavesScoreUnlocksLevelTwoAndOpensThePopup()
	{
		Start("1GamePlay");
		Do("touch Finish BikeCollisionBody", "wait 1");
		// One second after the finish there is no popup component under Canvas, but
		// LevelCompletePage exists after one more second, so the popup opens between those two
		// times.
		Assert.False(Find("Canvas").transform.GetComponentsInChildren<LevelComplte_BikeMaster>().Length > 0);
		Do("wait 1");
		Find("LevelCompletePage");
		Assert.Equal("关卡分数 :   1000", Summary(0));
		Assert.Equal("奖励 :   2000", Summary(1));
		Assert.Equal("总得分 :   1000", Summary(2));
		// On a fresh start, the saved totalScore matches the 1000 in the summary, and the coin
		// count equals the 2000 reward.
		Assert.Equal(1000, PlayerPrefManager.getIntVal(PlayerPrefManager.totalScore, 0));
		// The unlocked-level pref rises from its default of 1 to 2.
		Assert.Equal(2, PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wa_Unlocked, 1));
		Assert.Equal(2000, StoreManager.GetCoins());
		Assert.NotNull(GameObject.Find("CelebrationEffect(Clone)"));
		Assert.NotNull(GameObject.Find("EndEffect3(Clone)"));

		// A second finish touch leaves totalScore at 1000, so the completion is counted only once.
		Do("touch Finish BikeCollisionBody", "wait 2");
		Assert.Equal(1000, PlayerPrefManager.getIntVal(PlayerPrefManager.totalScore, 0));
		NoExceptions();
	}

	[Fact]
	public void AnOpponentCrossingTheFinishIsIgnored()
	{
		Start("1GamePlay");
		// With the body retagged "Opponent", the same finish touch neither completes the level nor
		// opens the page.
		Find("BikeCollisionBody").tag = "Opponent";
		Do("touch Finish BikeCollisionBody", "wait 2");
		Assert.False(GameController.isLevelCompleted);
		Assert.Null(GameObject.Find("LevelCompletePage"));
	}

	[Fact]
	public void OnlyTheHighestUnlockedLevelUnlocksTheNextAndPays()
	{
		// Levels up to 3 are unlocked and level 2 is replayed, with levelToLoad at 1. Level 2 is
		// below the highest unlocked level, so the pref stays 3, the reward and coins are 0, and
		// the level score is 1500.
		PlayerPrefManager.setIntVal(PlayerPrefManager.levels_Wa_Unlocked, 3);
		LevelSelection_BikeMaster.SelectedLevel = 2;
		LevelsManager.levelToLoad = 1;
		Start("1GamePlay");
		Do("touch Finish BikeCollisionBody", "wait 2");
		Assert.Equal(3, PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wa_Unlocked, 1));
		Assert.Equal(0, StoreManager.GetCoins());
		Assert.Equal("奖励 :   0", Summary(1));
		Assert.Equal("关卡分数 :   1500", Summary(0));
	}

	[Fact]
	public void CrashingShowsTheFailPageAndLowersTheScoreBy100()
	{
		Start("1GamePlay");
		Do("touch HeadCollision Ground", "wait 0.9");
		// The fail page is still absent 0.9 s after the crash and present by 1.1 s.
		Assert.Null(GameObject.Find("LevelFailPage"));
		Do("wait 0.2");
		Find("LevelFailPage");
		// One crash takes levelscores[0] from 1000 to 900, counts one fail and removes the pause
		// button.
		Assert.Equal(900, GameController.levelscores[0]);
		Assert.Equal(1, GameController.totalFails);
		Assert.True(Motorcycle_Controller.crash);
		Assert.Null(GameObject.Find("PauseBtn"));
		NoExceptions();
	}

	[Fact]
	public void FailsLowerTheScoreNoFurtherThanHalfItsBase()
	{
		// With level 3 selected, index 2 is lowered. At 100 per fail, twelve fails would take off
		// 1200, but the score stops at 1000.
		LevelSelection_BikeMaster.SelectedLevel = 3;
		Start("1GamePlay");
		GameController gc = GameController.Instance;
		for (int i = 0; i < 12; i++) gc.MakeFullFail();
		Assert.Equal(1000, GameController.levelscores[2]);
		Assert.Equal(12, GameController.totalFails);
		// After three more fails, 15 in all, totalFails is back to 0 and levelscores[0] reads
		// 1000.
		for (int i = 0; i < 3; i++) gc.MakeFullFail();
		Assert.Equal(0, GameController.totalFails);
		Assert.Equal(1000, GameController.levelscores[0]);
	}

	[Fact]
	public void ADecayedScoreIsPaidOnceAndThenResetToItsBase()
	{
		// The preset 700 is shown as the level score, and afterwards the entry is back at 1000.
		GameController.levelscores[0] = 700;
		Start("1GamePlay");
		Do("touch Finish BikeCollisionBody", "wait 2");
		Assert.Equal("关卡分数 :   700", Summary(0));
		Assert.Equal(1000, GameController.levelscores[0]);
	}

	[Fact]
	public void WithACheckpointTheContinuePageFillsItsTimerBeforeTheFail()
	{
		Start("1GamePlay");
		// Touching the checkpoint first makes the crash open ContinuePage. Its timer fill is about
		// half at 2.5 s and full at 5.1 s, when LevelFailPage replaces it.
		Do("touch Checkpoint BikeCollisionBody", "touch HeadCollision Ground", "wait 2.5");
		Find("ContinuePage");
		float fill = GameController.Instance.ContimueTime_img.fillAmount;
		Assert.InRange(fill, 0.4f, 0.6f);
		Assert.Null(GameObject.Find("LevelFailPage"));
		Do("wait 2.6");
		Assert.Equal(1f, GameController.Instance.ContimueTime_img.fillAmount, 3);
		Find("LevelFailPage");
		Assert.Null(GameObject.Find("ContinuePage"));
	}

	[Fact]
	public void WatchingAVideoOnTheContinuePageCancelsTheFailUntilTheNextCrash()
	{
		Start("1GamePlay");
		// After WatchVideo, both pages close and no fail is counted, but a direct NotifyLevelFail
		// opens ContinuePage again.
		Do("touch Checkpoint BikeCollisionBody", "touch HeadCollision Ground", "wait 1", "press WatchVideo", "wait 5");
		Assert.Null(GameObject.Find("ContinuePage"));
		Assert.Null(GameObject.Find("LevelFailPage"));
		Assert.Equal(0, GameController.totalFails);
		GameController.NotifyLevelFail();
		Find("ContinuePage");
	}

	[Fact]
	public void TheFailPagesHomeAndReplayCollidersLeaveTheLevel()
	{
		Start("1GamePlay");
		Do("touch HeadCollision Ground", "wait 1.2", "click 827 360", "wait 0.1");
		Find("LevelFailPage");
		// The click at 1.2 s leaves the fail page open, while the same click 0.5 s later closes
		// it. The crash flag clears and the fail count stays 1 in the same scene.
		Do("wait 0.4", "click 827 360", "wait 0.1");
		Assert.Null(GameObject.Find("LevelFailPage"));
		Assert.False(Motorcycle_Controller.crash);
		Assert.Equal(1, GameController.totalFails);

		// The second click position loads the menu scene and resets the fail count to 0.
		Do("touch HeadCollision Ground", "wait 1.6", "click 640 360", "wait 0.1");
		Assert.Equal("2StuntmasterMenu", Scene());
		Assert.Equal(0, GameController.totalFails);
	}

	[Fact]
	public void PauseFreezesTimeAndResumeReplayAndHomeWork()
	{
		Start("1GamePlay");
		// Pausing stops time, logs a line containing "no ad" and moves ResumePanel to x 0 within
		// 0.6 s.
		Do("press PauseBtn", "wait 0.6");
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains(Engine.Log, l => l.Contains("no ad"));
		Assert.Equal(0f, Find("ResumePanel").transform.position.x, 2);
		Do("press Resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(SoundManager.obj.bikeSource.isPlaying);
		// After PauseReplay, time runs again and a GameController is present.
		Do("press PauseBtn", "press PauseReplay", "wait 0.1");
		Assert.Equal(1f, Time.timeScale);
		Find("GameController");
		Do("press PauseBtn", "press PauseHome", "wait 0.1");
		Assert.Equal("2StuntmasterMenu", Scene());
		NoExceptions();
	}

	[Fact]
	public void TakingACoinAdds1000AndShowsTheInfoText()
	{
		Start("1GamePlay");
		// A coin touched by HeadCollision adds 1000 coins, removes the coin and emits one particle
		// from eff1. The info text is enabled at once and disabled within two seconds.
		Do("touch Coin HeadCollision");
		Assert.Equal(1000, StoreManager.GetCoins());
		Assert.Null(GameObject.Find("Coin"));
		Assert.Equal(1, GameEffectsControler.instance.eff1.particleCount);
		Assert.True(InfoText.obj.GetComponent<Text>().enabled);
		Do("wait 2");
		Assert.False(InfoText.obj.GetComponent<Text>().enabled);
	}

	[Fact]
	public void TheDailyChallengePlaysOnceADayPays1000OnceAndUnlocksNothing()
	{
		Start("2StuntmasterMenu");
		// A daily run pays 1000 and unlocks nothing, and closing and reopening the popup pays
		// nothing more.
		Do("press DailyChallengeBtn", "press DailyPlay", "wait 0.1", "touch Finish BikeCollisionBody", "wait 2");
		Assert.Equal(1000, StoreManager.GetCoins());
		Assert.Equal("奖励 :   1000", Summary(1));
		Assert.Equal(1, PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wa_Unlocked, 1));
		Find("DailyChallengeDone");
		LevelComplte_BikeMaster popup = GameController.Instance.lvlCompleteScriptRef;
		popup.Close();
		popup.Open();
		Assert.Equal(1000, StoreManager.GetCoins());

		// A second DailyPlay on the same day stays on the menu scene.
		Do("press HomeBtn", "wait 0.1", "press DailyChallengeBtn", "press DailyPlay", "wait 0.1");
		Assert.Equal("2StuntmasterMenu", Scene());
	}

	[Fact]
	public void TheCompletePopupsNextLevelReturnsToLevelSelection()
	{
		Start("1GamePlay");
		// NextBtn opens the menu scene on LevelSelectionPage and leaves startwithPage at 0.
		Do("touch Finish BikeCollisionBody", "wait 2", "press NextBtn", "wait 0.1");
		Assert.Equal("2StuntmasterMenu", Scene());
		Find("LevelSelectionPage");
		Assert.Null(GameObject.Find("MenuPage"));
		Assert.Equal(0, AllMenuController_BikeMaster.startwithPage);
	}

	[Fact]
	public void TheCompletePopupsReplayReloadsTheLevel()
	{
		Start("1GamePlay");
		// ReplayBtn closes the popup and clears isLevelCompleted, and HomeBtn from the popup then
		// shows MenuPage.
		Do("touch Finish BikeCollisionBody", "wait 2", "press ReplayBtn", "wait 0.1");
		Assert.Null(GameObject.Find("LevelCompletePage"));
		Assert.False(GameController.isLevelCompleted);
		Do("touch Finish BikeCollisionBody", "wait 2", "press HomeBtn", "wait 0.1");
		Assert.Equal("2StuntmasterMenu", Scene());
		Find("MenuPage");
	}
}
