using UnityEngine;

/// <summary>
/// Keys of the saved progress and the PlayerPrefs reads and writes behind them. Int arrays are
/// saved as one "_"-joined string.
/// </summary>
public class PlayerPrefManager {

	public static string totalScore			= "totalScore";
	public static string levelsUnlocked		= "levelsUnlocked";
	public static string levels_Wa_Unlocked	= "levels_Wa_Unlocked";
	public static string levels_Wb_Unlocked	= "levels_Wb_Unlocked";
	public static string AllbikesDone		= "AllbikesDone";
	public static string bikesUnlocked		= "bikesUnlocked";
	public static string Editor_levelsplayed	= "Editor_levelsplayed";
	public static string dailyChallengeDay	= "dailyChallengeDay";

	public static int getIntVal(string key, int defaultVal){
		return PlayerPrefs.GetInt(key, defaultVal);
	}

	public static void setIntVal(string key, int val){
		PlayerPrefs.SetInt(key, val);
	}

	public static void setIntArrayVal(string key, int[] vals){
		PlayerPrefs.SetString(key, string.Join("_", vals));
	}

	/// <summary>
	/// The saved array, or defaultVals when nothing is saved under the key.
	/// </summary>
	public static int[] getIntArrayVal(string key, int[] defaultVals){
		string saved = PlayerPrefs.GetString(key, string.Empty);
		if(saved == string.Empty)
			return defaultVals;
		return System.Array.ConvertAll(saved.Split('_'), int.Parse);
	}
}
