using UnityEngine;

/// <summary>
/// The coin balance, saved in PlayerPrefs.
/// </summary>
public class StoreManager {

	static string coinsKey = "coins";

	/// <summary>
	/// showEffect only tells whether the gain comes with an on-screen effect; the balance grows
	/// either way.
	/// </summary>
	public static void AddCoins(int coins, bool showEffect){
		PlayerPrefs.SetInt(coinsKey, GetCoins() + coins);
		Debug.Log("coins added " + coins + " total " + GetCoins());
	}

	public static int GetCoins(){
		return PlayerPrefs.GetInt(coinsKey, 0);
	}
}
