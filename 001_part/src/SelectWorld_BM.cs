using UnityEngine;

/// <summary>
/// World selection page. selectedWorld is 1 or 2, or 3 to 5 for the multiplayer worlds.
/// </summary>
public class SelectWorld_BM : MonoBehaviour {

	public static int selectedWorld = 1;

	public void Open(){
		gameObject.SetActive(true);
	}
}
