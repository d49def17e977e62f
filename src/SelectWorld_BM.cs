using UnityEngine;

/// <summary>
/// World selection page. selectedWorld is 1 or 2, or 3 to 5 for the multiplayer worlds.
/// </summary>
public class SelectWorld_BM : MonoBehaviour {

	public static int selectedWorld = 1;

	public void Open(){
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Chooses world 1 or 2 outside multiplayer and opens its level selection.
	/// </summary>
	public void SelectWorld(int world){
		selectedWorld = world;
		Menu_BikeMaster.IsMultiPlayer = false;
		gameObject.SetActive(false);
		Menu_BikeMaster.instance.lvlSelection.Open();
	}
}
