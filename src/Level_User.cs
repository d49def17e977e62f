/*
 * Runs the level-complete screen. Start rescales the child GUITextures, picks a time bonus from
 * the level's distance setting and rest seconds, adds half the level total to the saved cash in
 * PlayerPrefs, and uses iTween and LeanTween to slide the buttons and score panels into view.
 * OnGUI then draws either the score breakdown or, in daily mode, the finishing time, reading the
 * same statics every frame. Clicks are ignored until Now runs three seconds after Start; after
 * that Update passes each press to clickcontrol, which loads a scene and resets the static count.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
 using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using Parse;
using System.Linq;
public class Level_User: MonoBehaviour
{

	public static bool Isdailychallenge=true;
	bool nowclick;
	Font Textfont;
	float timebonus;
	float cashtoassign;
	public static GameObject publishpopup;
	public static GUIText publishtext;
	/// <summary>
	/// Immediate-mode rectangles for OnGUI; Start creates them off screen and LeanTween animates
	/// their positions into view.
	/// </summary>
	LTRect FbGui, LevelboxGui,LevelscoreGui, FlipscoreGui, TimebonusGui, TotalscoreGui, DailychallengeGui,TimeGui;
	GameObject publishpopUp;
GameObject succespopup;
 GameObject Confirmpopup;
public static string EmailString=string.Empty;
float w,h;
Texture2D Quit;
Texture2D Publish ;
Texture2D NewlevelscoreGui;
 Texture2D Editlevel;
	public static int i;
	/// <summary>
	/// Static, so it survives scene loads; the one-time rescale and time capture below run only
	/// while it is 0, and each exit button sets it back to 0.
	/// </summary>
	public static	int count;
	public static float Finalminutes;
	public static float Finalseconds;
	float Minutes;
	float Seconds; 
	bool TermsAccepted = false ;
 GameObject publishBtn;
 GameObject pclosingBtn;
 GameObject destination;

	bool savedtoServer;
	bool publishit;
	void Start()
	{
		print("Dailymode" + Menu.Isdialymode);


		Time.timeScale = 1;

		Textfont = Resources.Load("calibrib") as Font;

		// Outside daily mode, the rescale and the Finalminutes/Finalseconds capture happen once
		// until count is reset.
		if (count == 0 && Menu.Isdialymode == false) {
			foreach (Transform item in transform) {
				GUIItils.buttoncalculations (item.GetComponent<GUITexture> ().pixelInset.width, item.GetComponent<GUITexture> ().pixelInset.height, 1280, 720);
				item.GetComponent<GUITexture> ().pixelInset = new Rect (0, 0, Screen.width / GUIItils.ydashval, Screen.width / GUIItils.zval);
			}
			count++;
			// Splits the rest seconds into a minute part and a second part; Abs keeps both
			// non-negative.
			Minutes = Mathf.Abs (Leveltarget.roundedRestSeconds / 60);
			Seconds = Mathf.Abs (Leveltarget.roundedRestSeconds % 60);
			Finalminutes = Minutes;
			Finalseconds = Seconds;
		}

		// In daily mode the children are rescaled on every Start, whatever count holds.
		if (Menu.Isdialymode == true) {
			foreach (Transform item in transform) {

				GUIItils.buttoncalculations (item.GetComponent<GUITexture> ().pixelInset.width, item.GetComponent<GUITexture> ().pixelInset.height, 1280, 720);
				item.GetComponent<GUITexture> ().pixelInset = new Rect (0, 0, Screen.width / GUIItils.ydashval, Screen.width / GUIItils.zval);
			}
		}

		w = Screen.width;
		 h = Screen.height;
		GetComponent<AudioSource>().Play();
		Time.timeScale = 1;
		nowclick = false;
		// The delays run from 0.3 to 2.25 seconds, so the panels arrive one after another instead
		// of all at once.
		iTween.FadeTo(GameObject.Find("Bg"), iTween.Hash("alpha", 0.3, "time", 1,
			"delay", 0.3, "easetype", "easeOutExpo"));

		iTween.FadeTo(GameObject.Find("Box"), iTween.Hash("alpha", 0.5, "time", 1,
			"delay", 0.3, "easetype", "easeOutExpo"));

		iTween.MoveTo(GameObject.Find("Moregames"), iTween.Hash("y", 0, "time", 1,
			"delay", 1.75, "easetype", "easeOutExpo"));

		iTween.MoveTo(GameObject.Find("Fb"), iTween.Hash("x", 0.17, "time", 1,
			"delay", 1.5, "easetype", "easeOutExpo"));

		iTween.MoveTo(GameObject.Find("Next"), iTween.Hash("y", 0, "time", 1,
			"delay", 2, "easetype", "easeOutExpo"));



		iTween.MoveTo(GameObject.Find("Coins"), iTween.Hash("y", 0.86, "time", 1,
			"delay", 1.25, "easetype", "easeOutExpo"));

		iTween.MoveTo(GameObject.Find("Footerup"), iTween.Hash("y", 0.86, "time", 1,
			"delay", 1.25, "easetype", "easeOutExpo"));

		iTween.MoveTo(GameObject.Find("Home"), iTween.Hash("y", 0.86, "time", 1,
			"delay", 1.25, "easetype", "easeOutExpo"));


		iTween.MoveTo(GameObject.Find("Title"), iTween.Hash("y", 0.86, "time", 1,
			"delay", 1.25, "easetype", "easeOutExpo"));

		iTween.MoveTo(GameObject.Find("Cash"), iTween.Hash("y", 0.92, "time", 1,
			"delay", 2.25, "easetype", "easeOutExpo"));


		// Scales the text with screen width; a 1280-wide screen gives size 36.
		GameObject.Find("Scorelevel").GetComponent<GUIText>().fontSize = Screen.width / 35;
		GameObject.Find("Totallevelscore").GetComponent<GUIText>().fontSize = Screen.width / 35;
		GameObject.Find("Timebonus").GetComponent<GUIText>().fontSize = Screen.width / 35;
		GameObject.Find("Flipsscore").GetComponent<GUIText>().fontSize = Screen.width / 35;
		GameObject.Find("Cash").GetComponent<GUIText>().fontSize = Screen.width / 35;


		print(System.Math.Abs(Leveltarget.roundedRestSeconds / 60) + "  aaaaaaaaaa >>  " + System.Math.Abs(Leveltarget.roundedRestSeconds % 60));


		// Only distances 1 to 3 set a bonus; for any other value timebonus stays 0 and the
		// Timebonus label keeps its scene text, which the total below parses as an integer.
		switch (Menu.lvldistance)
		{

		case 1:
			// The minute part must be 0 and the second part below 40; 0:39 earns 3000, while 0:45
			// or 1:10 earns 1000.
			if (System.Math.Abs(Leveltarget.roundedRestSeconds / 60) < 1 && System.Math.Abs(Leveltarget.roundedRestSeconds % 60) < 40)
			{

				GameObject.Find("Timebonus").GetComponent<GUIText>().text = "3000";
				timebonus = 3000;

			}
			else
			{
				GameObject.Find("Timebonus").GetComponent<GUIText>().text = "1000";
				timebonus = 1000;
			}
			break;

		case 2:

			// Compares the whole rest time, so anything under 1:50 earns 3000.
			if (System.Math.Abs(Leveltarget.roundedRestSeconds) < 110)
			{
				GameObject.Find("Timebonus").GetComponent<GUIText>().text = "3000";
				timebonus = 3000;

			}
			else
			{
				GameObject.Find("Timebonus").GetComponent<GUIText>().text = "1000";
				timebonus = 1000;
			}
				break;
		case 3:
			// The whole time must be under 3:54; 3:59 gets the lower bonus even though it is
			// under four minutes.
			if (System.Math.Abs(Leveltarget.roundedRestSeconds) < 234)
			{

				GameObject.Find("Timebonus").GetComponent<GUIText>().text = "3000";
				timebonus = 3000;
			}
			else
			{
				GameObject.Find("Timebonus").GetComponent<GUIText>().text = "1000";
				timebonus = 1000;
			}
			break; 
       
		}

	  	// Total is 1500 plus ten per flip plus the bonus; for example, 12 flips and a 3000 bonus
	  	// give 1500 + 120 + 3000 = 4620.
	  	GameObject.Find("Totallevelscore").GetComponent<GUIText>().text = (1500 + Motorcycle_Controller.score * 10 + int.Parse(GameObject.Find("Timebonus").GetComponent<GUIText>().text)).ToString();

		// Half the total is added to the stored cash, so a total of 4620 adds 2310. This happens
		// again every time Start runs.
		cashtoassign = PlayerPrefs.GetInt(gameEnum.Earnedcash) + (int.Parse(GameObject.Find("Totallevelscore").GetComponent<GUIText>().text) / 2);

		// cashtoassign is a float, so it is turned into text and parsed back to an int before it
		// is stored.
		PlayerPrefs.SetInt(gameEnum.Earnedcash, int.Parse(cashtoassign.ToString()));
		GameObject.Find("Cash").GetComponent<GUIText>().text = PlayerPrefs.GetInt(gameEnum.Earnedcash).ToString();

		print("scr" + Screen.height / 5);

		triggercheck.savepos = Vector3.zero;
		Leveltarget.isreset = true;
		// Clicks become active after three seconds, when the three-second LeanTween moves and the
		// Replay slide (delay 2.5, time 0.5) have finished.
		Invoke("Now", 3);



		// Every rectangle starts one and a half screen widths off screen (Fb to the left, the
		// others to the right) so that the tweens slide it in.
		FbGui = new LTRect(-1.5F * w, w /2.5F, w / 7, w /6);
		LevelboxGui = new LTRect(1.5F * w, w / 8, w / 3, w / 2.75F);
		LevelscoreGui = new LTRect(1.5F * w, w / 5.65F, w / 3, w / 2.75F);
		FlipscoreGui = new LTRect(1.5F * w, w / 4.30F, w / 3, w / 2.75F);
		TimebonusGui = new LTRect(1.5F * w, w / 3.5F, w / 3, w / 2.75F);
		TotalscoreGui = new LTRect(1.5F * w, w / 2.9F, w / 3, w / 2.75F);

	
		if (Menu.Isdialymode == true) {

			
			iTween.FadeTo(GameObject.Find("DailyChallenge"),iTween.Hash("alpha",0.2,"time",0.2,
						"delay",0.5,"easetype", "easeInExpo"));


			iTween.FadeTo(GameObject.Find("Congrats"), iTween.Hash ("alpha", 0.5f, "time", 1,
				"delay", 1.25, "easetype", "easeOutExpo"));

			// DailychallengeGui and TimeGui exist only in this branch, and OnGUI draws them only
			// in daily mode.
			DailychallengeGui = new LTRect (1.5F * w, w / 3.5F, w / 6, w / 6);
			LeanTween.move (DailychallengeGui, new Vector2 (w * 0.25F, w / 3.5F), 1.5f, new object[] { "ease", LeanTweenType.easeOutQuad });
			TimeGui = new LTRect (1.5F * w, w / 3.5F, w / 6, w / 6);
			LeanTween.move (TimeGui, new Vector2 (w * .55f, w / 3.5F), 1.5f, new object[] { "ease", LeanTweenType.easeOutQuad });
			// Daily mode reuses the total-score rectangle to show the finishing time.
			LeanTween.move (TotalscoreGui, new Vector2 (w / 1.6f, w / 2.355F), 1.5F, new object[] { "ease", LeanTweenType.easeOutQuad });
			
		}

		else {

			iTween.FadeTo(GameObject.Find("DailyChallenge"),iTween.Hash("alpha",0,"time",1,
				"delay",1.25,"easetype", "easeOutExpo"));


			iTween.FadeTo(GameObject.Find("Congrats"),iTween.Hash("alpha",0,"time",1,
			"delay",1.25, "easetype", "easeOutExpo"));


			iTween.MoveTo(GameObject.Find("Replay"),iTween.Hash("y",0 ,"time",0.5f,
			"delay",2.5,"easetype", "easeOutExpo"));


			// The three-second moves match the delay before Now enables clicks.
			LeanTween.move(LevelscoreGui, new Vector2(w / 3.5F, w / 5.65F), 3, new object[] { "ease", LeanTweenType.easeOutQuad });
			LeanTween.move(FlipscoreGui, new Vector2(w / 3.5F, w / 4.30F), 3, new object[] { "ease", LeanTweenType.easeOutQuad });
			LeanTween.move(TimebonusGui, new Vector2(w / 3.5F, w / 3.5F), 3, new object[] { "ease", LeanTweenType.easeOutQuad });
			LeanTween.move(TotalscoreGui, new Vector2(w / 3.5F, w / 2.9F), 3F, new object[] { "ease", LeanTweenType.easeOutQuad });
			LeanTween.move(FbGui, new Vector2(0.18F * w, w / 2.5F), 3, new object[] { "ease", LeanTweenType.easeOutQuad });
			LeanTween.move(LevelboxGui, new Vector2(w / 11, w / 8), 3, new object[] { "ease", LeanTweenType.easeOutQuad });


		}
		
		Invoke("adddelay",3);

	}
	void adddelay()
	{


	}
	void Now()
	{
		nowclick = true;
	}
	// Update is called once per frame
	void Update()
	{
		// Presses before Now has run are dropped, not queued.
		if (Input.GetMouseButtonDown(0))
		{
			if (nowclick == true)
			{
				clickcontrol(Input.mousePosition);
			
			}		
		}
	}

	/// <summary>
	/// Each button's screen rect is tested in turn against the press position. Next also sets
	/// Menu.islevelcomplete before the Menu scene loads, and every exit resets count so that the
	/// next visit rescales again.
	/// </summary>
	void clickcontrol(Vector2 pos)
	{
		if (GameObject.Find("Next").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{			
			Menu.islevelcomplete = true;
			SceneManager.LoadScene("Menu");
			count = 0;
			
		}

		if (GameObject.Find("Home").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{			
			SceneManager.LoadScene("Menu");
			count = 0;
		}

		if (GameObject.Find("Replay").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			// Reloads the active scene by name, which replays the current level.
			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
			count = 0;

		}

		if (GameObject.Find("Fb").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{

		}

	}

	void OnGUI()
	{
		// The style is rebuilt on every OnGUI call, so its font size follows the current screen
		// width.
		GUIStyle Levelinfo = new GUIStyle();
		Levelinfo.padding = new RectOffset(0, 0, 0, 0);
		Levelinfo.font = Textfont;
		Levelinfo.fontSize = Screen.width / 35;
		Levelinfo.normal.textColor = Color.white;

		if (Menu.Isdialymode == false) {
			GUI.DrawTexture( LevelboxGui.rect, GameObject.Find("LevelscoreGui").GetComponent<GUITexture>().texture);
			if (GUI.Button( FbGui.rect, GameObject.Find("Fb").GetComponent<GUITexture>().texture, Levelinfo))
			{					

			}
			GUI.Label( LevelscoreGui.rect, "1500", Levelinfo);
			GUI.Label( FlipscoreGui.rect, (Motorcycle_Controller.score * 10).ToString(), Levelinfo);
			GUI.Label( TimebonusGui.rect, timebonus.ToString(), Levelinfo);
			// This drawn total adds Leveltarget.Scoretoassign, while the Totallevelscore text and
			// the cash use a fixed 1500.
			GUI.Label( TotalscoreGui.rect, ((Leveltarget.Scoretoassign) + (Motorcycle_Controller.score * 10) + timebonus).ToString(), Levelinfo);

		} else {
			GUI.DrawTexture( DailychallengeGui.rect, GameObject.Find("Bonus").GetComponent<GUITexture>().texture as Texture2D);
			GUI.DrawTexture( TimeGui.rect, GameObject.Find("Time").GetComponent<GUITexture>().texture as Texture2D);
			// Shows the time as "minutes : seconds" with the same split as in Start; the seconds
			// are not padded, so 65 rest seconds show as "1 : 5".
			GUI.Label( TotalscoreGui.rect, (Mathf.Abs(Leveltarget.roundedRestSeconds / 60) + " : " + Mathf.Abs(Leveltarget.roundedRestSeconds % 60)).ToString(), Levelinfo);
		}



	}
  
}
