/*
 * Half a second after Start, shows the saved SessionCount (1 if never saved) in this object's
 * Text, only when isSessionNavteCount is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class Session_N_PageNav_CountDisplay : MonoBehaviour {

	public bool isSessionNavteCount;

	void Start ()
	{
		Invoke("SetNavigationCountDisplay",0.5f);
	}
	
	void SetNavigationCountDisplay () 
	{
		if (isSessionNavteCount) {
			GetComponent<Text> ().text = "SessionCount=" + PlayerPrefs.GetInt ("SessionCount", 1);
			return;
		} else {
			return;
		}
	}
}
