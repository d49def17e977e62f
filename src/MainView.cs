using UnityEngine;

/// <summary>
/// The editor's view: editing tools, or a test drive of the level (nowinTestMode).
/// </summary>
public class MainView : MonoBehaviour {

	public static MainView mee;
	public static bool nowinTestMode = false;
	public GameObject editTools;

	void Awake(){
		mee = this;
	}

	public void gotoEditScene(){
		EditMode();
	}

	/// <summary>
	/// Leaves the test drive and shows the editing tools again.
	/// </summary>
	public void EditMode(){
		nowinTestMode = false;
		editTools.SetActive(true);
	}
}
