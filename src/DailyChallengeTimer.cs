using UnityEngine;

/// <summary>
/// In the menu: the daily challenge is active on any day but the one of the last challenge played,
/// and no daily level is playing any more (one left unfinished ends here).
/// </summary>
public class DailyChallengeTimer : MonoBehaviour {

	public static bool DailyChallangeActive = false;

	void Start(){
		DailyChallangePage_BM.isDailyChalLevelPlaying = false;
	}

	void Update(){
		DailyChallangeActive = PlayerPrefManager.getIntVal(PlayerPrefManager.dailyChallengeDay, 0) != Today();
	}

	public static int Today(){
		return (int)(System.DateTime.Today.Ticks / System.TimeSpan.TicksPerDay);
	}
}
