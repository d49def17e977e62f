using UnityEngine;

public class DailyChallengeTimer : MonoBehaviour {

	public static bool DailyChallangeActive = false;
}
