using UnityEngine;

public class DailyChallangePage_BM : MonoBehaviour {

	public static bool isDailyChalLevelPlaying = false;
}
