/*
 * Runs the level-complete screen. Start sizes every child GUITexture, plays the attached audio,
 * and staggers iTween fades and moves. It then works out the level, flip and time-bonus scores
 * from statics on Leveltarget and Motorcycle_Controller, adds half the total to the cash saved in
 * PlayerPrefs, and starts LeanTween slides for the OnGUI rects. Three seconds after Start, Now
 * sets nowclick. From then on, Update passes each left-click to clickcontrol, which hit-tests
 * named GUITextures and loads a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

using UnityEngine.SceneManagement;
public class NormalLevelcomplete : MonoBehaviour

{
		/// <summary>
		/// Stays false until Now runs three seconds after Start, so clicks during the entry
		/// animations are ignored.
		/// </summary>
		private bool nowclick;
		Font Textfont ;
		private float cashtoassign;
		/// <summary>
		/// Set once in Start to 3000 or 1000 and read by OnGUI every frame.
		/// </summary>
		private float timebonus;
		float w;
		float h;
		private static string NameString = string.Empty;
		private static string EmailString = string.Empty;
		private static GameObject publishpopup;
		GameObject publishpopUp;
		private static GUIText publishtext;
		private  bool TermsAccepted = false;
		private static int i;
		/// <summary>
		/// These rects start off-screen and are moved by LeanTween; OnGUI reads their current rect
		/// each frame, so the labels slide into place.
		/// </summary>
		LTRect FbGui;
		LTRect LevelboxGui;
		LTRect LevelscoreGui;
		LTRect FlipscoreGui;
		LTRect TimebonusGui;
		LTRect TotalscoreGui;
		GameObject  publishBtn,pclosingBtn;
		Texture2D Quit;
		 GameObject destination;

		Texture2D Publish, NewlevelscoreGui, Editlevel;

		GameObject succespopup, Confirmpopup;
		bool savedtoServer,publishit;

		void Start ()
		{
				Time.timeScale = 1;

				Textfont=Resources.Load("calibrib") as Font;
				foreach (Transform b in transform) {
						// GUIItils.ydashval and zval are read right after this call, using this
						// child's inset size and a 1280x720 reference. Both sides of the new inset
						// divide Screen.width and the origin is reset to 0,0.
						GUIItils.buttoncalculations (b.GetComponent<GUITexture> ().pixelInset.width, b.GetComponent<GUITexture> ().pixelInset.height, 1280f, 720f);
						b.GetComponent<GUITexture> ().pixelInset = new Rect (0, 0, 
		                                                     Screen.width / GUIItils.ydashval, Screen.width / GUIItils.zval);

				}

				w = Screen.width;
				h = Screen.height; 
				GetComponent<AudioSource> ().Play ();
				Time.timeScale = 1;
				nowclick = false;

				
				// The delays stagger the entries: fades at 0.3 s, side elements at 1.25 to 1.75 s,
				// Next at 2 s, Cash at 2.25 s and Replay last at 2.5 s.
				iTween.FadeTo (GameObject.Find ("Bg"), iTween.Hash ("alpha", 0.3, "time", 1, "delay", 0.3, "easetype", "easeOutExpo"));
				iTween.FadeTo (GameObject.Find ("Box"), iTween.Hash ("alpha", 0.5, "time", 1, "delay", 0.3, "easetype", "easeOutExpo"));

				iTween.MoveTo (GameObject.Find ("Moregames"), iTween.Hash ("y", 0, "time", 1, "delay", 1.75, "easetype", "easeOutExpo"));
				iTween.MoveTo (GameObject.Find ("Fb"), iTween.Hash ("x", 0.17, "time", 1, "delay", 1.5, "easetype", "easeOutExpo"));

				iTween.MoveTo (GameObject.Find ("Next"), iTween.Hash ("y", 0, "time", 1, "delay", 2, "easetype", "easeOutExpo"));
				iTween.MoveTo (GameObject.Find ("Replay"), iTween.Hash ("y", 0, "time", 0.5f, "delay", 2.5, "easetype", "easeOutExpo"));

				iTween.MoveTo (GameObject.Find ("Coins"), iTween.Hash ("y", 0.86, "time", 1, "delay", 1.25, "easetype", "easeOutExpo"));
				iTween.MoveTo (GameObject.Find ("Footerup"), iTween.Hash ("y", 0.86, "time", 1, "delay", 1.25, "easetype", "easeOutExpo"));
				iTween.MoveTo (GameObject.Find ("Home"), iTween.Hash ("y", 0.86, "time", 1, "delay", 1.25, "easetype", "easeOutExpo"));
				iTween.MoveTo (GameObject.Find ("Title"), iTween.Hash ("y", 0.86, "time", 1, "delay", 1.25, "easetype", "easeOutExpo"));
				iTween.MoveTo (GameObject.Find ("Createnew"), iTween.Hash ("y", 0.13f, "time", 1, "delay", 1.25, "easetype", "easeOutExpo"));
				iTween.MoveTo (GameObject.Find ("Cash"), iTween.Hash ("y", 0.92, "time", 1, "delay", 2.25, "easetype", "easeOutExpo"));
				
				GameObject.Find ("Scorelevel").GetComponent<GUIText> ().fontSize = Screen.width / 35;
				GameObject.Find ("Totallevelscore").GetComponent<GUIText> ().fontSize = Screen.width / 35;
				GameObject.Find ("Timebonus").GetComponent<GUIText> ().fontSize = Screen.width / 35;
				GameObject.Find ("Flipsscore").GetComponent<GUIText> ().fontSize = Screen.width / 35;
				GameObject.Find ("Cash").GetComponent<GUIText> ().fontSize = Screen.width / 35;



				GameObject.Find ("Scorelevel").GetComponent<GUIText> ().text = Leveltarget.Scoretoassign.ToString ();
				GameObject.Find ("Flipsscore").GetComponent<GUIText> ().text = (Motorcycle_Controller.score * 10).ToString ();
				
				// Gives the larger bonus when Timetoassign is at least the absolute value of
				// roundedRestSeconds. For example, 60 against -45 compares 60 >= 45 and gives
				// 3000; 30 against 45 gives 1000.
				if (Leveltarget.Timetoassign >= Mathf.Abs (Leveltarget.roundedRestSeconds)) {
						GameObject.Find ("Timebonus").GetComponent<GUIText> ().text = "3000";
						timebonus = 3000;
				} else {
						GameObject.Find ("Timebonus").GetComponent<GUIText> ().text = "1000";
						timebonus = 1000;
				}

				// The bonus is parsed back from the label text. With Scoretoassign 500 and score
				// 12, the total is 500 + 120 + 3000 = 3620.
				GameObject.Find ("Totallevelscore").GetComponent<GUIText> ().text = (Leveltarget.Scoretoassign + Motorcycle_Controller.score * 10 + int.Parse (GameObject.Find ("Timebonus").GetComponent<GUIText> ().text)).ToString ();

/////////////////	cash	/////////////
				cashtoassign = PlayerPrefs.GetInt (gameEnum.Earnedcash) + int.Parse (GameObject.Find ("Totallevelscore").GetComponent<GUIText> ().text) / 2;
				// cashtoassign is a float, so it goes through ToString and int.Parse to be stored
				// as an int.
				PlayerPrefs.SetInt (gameEnum.Earnedcash, int.Parse (cashtoassign.ToString ()));

				GameObject.Find ("Cash").GetComponent<GUIText> ().text = PlayerPrefs.GetInt (gameEnum.Earnedcash).ToString ();


				print ("scr" + Screen.height / 5);


				triggercheck.savepos=Vector3.zero;
				Leveltarget.isreset = true;
				Invoke ("Now", 3f);

				
				// With w = 1280, FbGui starts at x = -1920 and slides to x = 230.4 at y = 512 over
				// 2 s. The score rects start at x = 1920 and end at x ≈ 365.7.
				FbGui = new LTRect(-1.5f * w, w / 2.5f, w / 7, w / 6);		
				LeanTween.move(FbGui, new Vector2(w * 0.18f, w / 2.5f), 2f, new object[] { "ease", LeanTweenType.easeOutQuad });
				
				LevelboxGui = new LTRect(1.5f * w, w / 8, w / 3, w / 2.75f);		
				LeanTween.move(LevelboxGui, new Vector2(w / 11, w / 8), 2f, new object[] { "ease", LeanTweenType.easeOutQuad });
				
				LevelscoreGui = new LTRect(1.5f * w,w/5.65f, w / 3,w/2.75f);
				FlipscoreGui = new LTRect(1.5f * w,w / 4.3f, w / 3, w / 2.75f);
				TimebonusGui = new LTRect(1.5f * w,w / 3.5f, w / 3, w / 2.75f);
				TotalscoreGui = new LTRect(1.5f * w,w / 2.9f, w / 3, w / 2.75f);
				
				LeanTween.move(LevelscoreGui, new Vector2(w / 3.5f, w / 5.65f), 2f, new object[] { "ease", LeanTweenType.easeOutQuad });
				LeanTween.move(FlipscoreGui, new Vector2(w / 3.5f, w / 4.3f), 2f, new object[] { "ease", LeanTweenType.easeOutQuad });
				LeanTween.move(TimebonusGui, new Vector2(w / 3.5f, w / 3.5f), 2f, new object[] { "ease", LeanTweenType.easeOutQuad });
				LeanTween.move(TotalscoreGui, new Vector2(w / 3.5f, w / 2.9f), 2f, new object[] { "ease", LeanTweenType.easeOutQuad });

				Invoke ("adddelay", 3f);

		}

		void adddelay ()
		{
		}

		void Now ()
		{
				nowclick = true;
		}

		void Update ()
		{

				// GetMouseButtonDown is true only on the frame the button is pressed, so one click
				// means one clickcontrol call.
				if (Input.GetMouseButtonDown (0) && nowclick) {
						clickcontrol (Input.mousePosition);
				}		

		}

		/// <summary>
		/// Hit-tests the click position in screen pixels against each button's GUITexture rect. The
		/// checks are separate ifs, not else-ifs.
		/// </summary>
		void clickcontrol (Vector2 pos)
		{
				
				if (GameObject.Find ("Next").GetComponent<GUITexture> ().GetScreenRect ().Contains (pos)) {
						// The flag is set before the load so that the Menu scene can read it.
						Menu.islevelcomplete = true;
					
						SceneManager.LoadScene ("Menu");
				}
						
				if (GameObject.Find ("Home").GetComponent<GUITexture> ().GetScreenRect ().Contains (pos)) {
					
						SceneManager.LoadScene ("Menu");
				}
				if (GameObject.Find ("Replay").GetComponent<GUITexture> ().GetScreenRect ().Contains (pos)) {
						Leveltarget.isreset = true;
					
						// Builds the scene name from the level number, so Levelnumber 4 loads
						// "LEVEL4".
						SceneManager.LoadScene ("LEVEL" + Menu.Levelnumber);
				}		
	
				if (GameObject.Find ("Fb").GetComponent<GUITexture> ().GetScreenRect ().Contains (pos)) {

				}


				if (GameObject.Find ("Createnew").GetComponent<GUITexture> ().GetScreenRect ().Contains (pos)) {				
					SceneManager.LoadScene ("Menu");
					// SceneManager.LoadScene finishes on a later frame, so this flag is set before
					// Menu starts even though it comes after the call.
					Menu.Iscreatenew=true;
				}
		
		}


		/// <summary>
		/// Builds a new GUIStyle on every call. The font size uses Screen.width / 35, the same as
		/// the GUIText labels in Start.
		/// </summary>
		void OnGUI ()
		{		
		
				GUIStyle textStyle = new GUIStyle ();
				textStyle.padding=new RectOffset(0,0,0,0);
				textStyle.font = Textfont;
				textStyle.fontSize = Screen.width / 35;
				textStyle.normal.textColor = Color.white;
		
				GUI.DrawTexture (LevelboxGui.rect, GameObject.Find ("LevelscoreGui").GetComponent<GUITexture> ().texture,ScaleMode.StretchToFill);
			
				GUI.Label(LevelscoreGui.rect,Leveltarget.Scoretoassign.ToString(),textStyle);
				GUI.Label(FlipscoreGui.rect,(Motorcycle_Controller.score * 10).ToString(),textStyle);
				GUI.Label(TimebonusGui.rect,timebonus.ToString(),textStyle);
				// Adds the float timebonus to the int scores, so this total is the same value as
				// the Totallevelscore text set in Start.
				GUI.Label(TotalscoreGui.rect,(Leveltarget.Scoretoassign + Motorcycle_Controller.score * 10 + timebonus).ToString(),textStyle);
				if (GUI.Button (FbGui.rect, GameObject.Find("Fb").GetComponent<GUITexture> ().texture,textStyle)) {
				}


		}




}
