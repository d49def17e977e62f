/*
 * Hides its Text on Awake; ShowText shows it, and HideText hides it again showTime seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows its text for showTime seconds.
/// </summary>
public class InfoText : MonoBehaviour {

	public static InfoText obj;
	public float showTime = 1.5f;

	void Awake(){
		obj = this;
		GetComponent<Text>().enabled = false;
	}

	public void ShowText(){
		GetComponent<Text>().enabled = true;
		// Cancelling first restarts the countdown when ShowText is called again.
		CancelInvoke("HideText");
		Invoke("HideText", showTime);
	}

	void HideText(){
		GetComponent<Text>().enabled = false;
	}
}
