using UnityEngine;

/// <summary>
/// The daily challenge page. Its play, once a day, loads one of the open levels of the selected
/// world as the daily challenge level, which pays its own reward and unlocks nothing.
/// </summary>
public class DailyChallangePage_BM : MonoBehaviour {

	public static bool isDailyChalLevelPlaying = false;

	public void Play(){
		if(!DailyChallengeTimer.DailyChallangeActive){
			Debug.Log("daily challenge already played today");
			return;
		}
		isDailyChalLevelPlaying = true;
		PlayerPrefManager.setIntVal(PlayerPrefManager.dailyChallengeDay, DailyChallengeTimer.Today());
		int open = PlayerPrefManager.getIntVal(SelectWorld_BM.selectedWorld == 2 ? PlayerPrefManager.levels_Wb_Unlocked : PlayerPrefManager.levels_Wa_Unlocked, 1);
		LevelSelection_BikeMaster.SelectedLevel = Random.Range(1, Mathf.Clamp(open, 1, 15) + 1);
		UpgradePage_BikeMaster.instance.GotoLvlFromWC();
	}
}
