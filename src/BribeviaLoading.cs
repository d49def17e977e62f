/*
 * Runs a loading screen: it fades one object out and another in, spins this object a little each
 * frame, and cycles trailing dots on a label every half second.
 */
using UnityEngine;

public class BribeviaLoading : MonoBehaviour {
	public GameObject timuzlogo, plystore;
	public TextMesh loadingTxt;

	// Use this for initialization
	void Awake () {
		loadingTxt.text = "Loading.";
		iTween.FadeTo(plystore, iTween.Hash("a", 0, "time", 1.5, "delay", 0));
		iTween.FadeFrom(timuzlogo, iTween.Hash("a", 0, "time", 2, "delay", 2));
		InvokeRepeating("loadingprogress",1.0f,0.5f);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(Vector3.back * 3f);
	}

	void loadingprogress()
	{
		loadingTxt.text = loadingTxt.text + ".";
		// The text starts at 8 characters, so the dots read 1, 2, 3 and then reset: "Loading...."
		// has 11 characters and triggers the reset.
		if(loadingTxt.text.Length > 10)
			loadingTxt.text = "Loading.";
	}
}
