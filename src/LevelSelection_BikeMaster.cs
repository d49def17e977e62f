using UnityEngine;

/// <summary>
/// The page that holds the level tiles. SelectedLevel counts from 1.
/// </summary>
public class LevelSelection_BikeMaster : MonoBehaviour {

	public static int SelectedLevel = 1;
	public static LevelSelection_BikeMaster mee;

	void Awake(){
		mee = this;
	}

	public void Open(){
		gameObject.SetActive(true);
	}
}
