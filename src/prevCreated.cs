using UnityEngine;

/// <summary>
/// A row of a saved level code; a tap plays that level.
/// </summary>
public class prevCreated : MonoBehaviour {

	public string levelName;

	void Start(){
		GetComponent<GUIText>().text = levelName;
	}

	void Update(){
		if(Input.GetMouseButtonDown(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition)){
			LevelParser.mee.getLevelDataAt(levelName, false);
		}
	}
}
