/*
 * On Start, resets a shared level timer only in the "LEVEL_USERS" scene, and in every scene clears
 * the BodyTriggerCs.UserCreatedLevelComple flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerScript : MonoBehaviour {

	private int targetseconds;
	int displaySeconds, displayMinutes;
	private float countDownSeconds = 0;
	private GUIStyle myStyle = new GUIStyle();
	private string text;
	public Font myFont;
	public float Xval;
	public float Yval;
	// Use this for initialization
	void Start () {
       

        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "LEVEL_USERS")

        {
            Leveltarget.ResetTimer();
        }
        // This runs outside the scene check, so the flag is cleared in every scene that has this
        // script.
        BodyTriggerCs.UserCreatedLevelComple = false;
	}
	
	void Update () {
	}
}
