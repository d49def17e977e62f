/*
 * While no EnableFullScreen flag is stored, it leaves full screen, re-enters it one second later
 * and stores the flag so later launches skip this.
 */
using UnityEngine;

public class FullScreenController : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		if (PlayerPrefs.GetInt ("EnableFullScreen", 0) == 0) {
			Screen.fullScreen = false;
			Invoke("ShowFullScreen",1f);
		}
	}

	void ShowFullScreen()
	{
		Screen.fullScreen = true;
		PlayerPrefs.SetInt ("EnableFullScreen", 1);
	}
}
