using UnityEngine;

/// <summary>
/// Puts level levelToLoad (counted from 0) of its list in place when the play scene starts.
/// </summary>
public class LevelsManager : MonoBehaviour {

	public static int levelToLoad = 0;
	public GameObject[] levels;

	void Awake(){
		Instantiate(levels[levelToLoad], transform.position, Quaternion.identity);
	}
}
