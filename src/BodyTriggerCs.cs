using UnityEngine;

/// <summary>
/// Shows the results of a finished editor or user level: Levelcomplete in the editor,
/// Level_User for a downloaded or daily level.
/// </summary>
public class BodyTriggerCs : MonoBehaviour {

	public static bool Islevelcompleted = false;
	public static bool EditorlevelComplete = false;
	public static bool UserCreatedLevelComple = false;
	public static BodyTriggerCs mee;

	void Awake(){
		mee = this;
	}

	/// <summary>
	/// The reverse of Levelcomplete.Leveleditretry: the complete camera takes over and the results
	/// move in.
	/// </summary>
	public void Levelcomplete(){
		Islevelcompleted = true;
		EditorlevelComplete = true;
		GameObject.Find("Camera").GetComponent<Camera>().enabled = false;
		Destroy(GameObject.Find("Camera").GetComponent<RTCameraController>());
		GameObject.Find("Completecamera").GetComponent<Camera>().enabled = true;
		GameObject.Find("Completecamera").GetComponent<Loopmove>().enabled = true;
		GameObject.Find("Levelcompletesetup").transform.position = Vector3.zero;
		GameObject.Find("Levelcompleteobj").transform.position = Vector3.zero;
		GameObject.Find("Levelcompleteobj").AddComponent<Levelcomplete>();
		hidePlayareaControls();
	}

	public void Downloadedlevel(){
		Islevelcompleted = true;
		UserCreatedLevelComple = true;
		GameObject.Find("Levelcompleteobj").transform.position = Vector3.zero;
		GameObject.Find("Levelcompleteobj").AddComponent<Level_User>();
		hidePlayareaControls();
	}

	/// <summary>
	/// Level_User shows the daily layout itself while Menu.Isdialymode is set.
	/// </summary>
	public void Dailymodecompleted(){
		Downloadedlevel();
	}

	void hidePlayareaControls(){
		foreach(Transform child in GameObject.Find("Playarecontrols").transform){
			child.GetComponent<GUITexture>().enabled = false;
		}
	}
}
