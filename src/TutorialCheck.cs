/*
 * Holds tutorial references and shared static tutorial state. Start publishes the instance as mee,
 * switches tutorial mode on and resets the help counter.
 */
using UnityEngine;

public class TutorialCheck : MonoBehaviour {
	public GUITexture helpArrow;
	public Texture2D[] allTextures;
	public Texture2D[] Arrowdirection;
	public GUITexture MainPopUp,humabnChar;
	public GameObject [] planess;

	public static int HelpCount = 0;
	public static bool inTutorialMoode = false;

	/// <summary>
	/// The three object names, and Deadpoint below, are static values shared with other scripts
	/// through the class.
	/// </summary>
	public static string[] ObjecttoSelect = {"Curve90", "One4CircleSmall", "BoxBiglThin"};

	public static float Deadpoint = -6f;
	public static TutorialCheck mee;
	// Use this for initialization
	void Start () {
		mee = this;
		inTutorialMoode = true;
		// Static fields outlive scene reloads, so the count is reset each time a new instance
		// starts.
		HelpCount = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}


}
