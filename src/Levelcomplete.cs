/*
 * Runs the level-complete screen. Start rescales the screen's GUITexture children once per reset
 * of i, keeps the shortest finish time in static fields, sets the time bonus by level distance,
 * writes the total score and adds half of it to the earned cash in PlayerPrefs, then slides the
 * elements in with iTween. Clicks arrive two ways: Update hit-tests GUITexture rects in
 * clickcontrol, and OnGUI draws IMGUI buttons in LTRect regions. Both lead to the same actions:
 * publish once through LevelParser.mee.saveToServer, go back to Menu, or return to the editor,
 * which destroys this component.
 */
using System;
using System.Linq;
using Parse;
using UnityEngine.UI;
using UnityEngine;

public class Levelcomplete : MonoBehaviour {
	bool nowclick;
	Font Textfont;
	/// <summary>
	/// Set to 3000 or 1000 in Start, only for level distances 1 to 3, and drawn by OnGUI in the
	/// bonus and total labels.
	/// </summary>
	float timebonus;
	/// <summary>
	/// Float holding the stored cash plus half the total score, before it is written back to
	/// PlayerPrefs as an int.
	/// </summary>
	float cashtoassign;
	static GameObject  publishpopup; 
	static GUIText publishtext;
	/// <summary>
	/// IMGUI regions built in Start from the screen width. LeanTween.move animates them, and OnGUI
	/// reads their rect again on every call, so moving them moves the drawn buttons and labels.
	/// </summary>
	LTRect FbGui, LevelboxGui, LevelscoreGui, FlipscoreGui, TimebonusGui, TotalscoreGui, HomeGui,FooterGui,CoinsGui,MoregamesGui,EditlevelGui,TotalcoinsGui,PublishGui,TermsGui,ConditionlinkGui;
	GameObject Confirmationpopup,succespopup,Confirmpopup;
	float w,h;
	Texture2D Quit,Publish,NewlevelscoreGui,Editlevel;
	/// <summary>
	/// Static, so these outlive this component. While i is nonzero, later instances skip the
	/// one-time scaling and the time capture in Start. Home and Createnew set it back to 0.
	/// </summary>
	static int i=0,Publishcount=0;
	/// <summary>
	/// Static, so a later instance compares against them and shows them in the LevelscoreGui label
	/// as the kept time.
	/// </summary>
	static float Finalminutes,Finalseconds;
	float Minutes, Seconds;
	GameObject publishBtn,pclosingBtn;
	GameObject destination;
	/// <summary>
	/// Publishing goes ahead only while this is true. Unticking the terms box clears it, and
	/// ticking it again sets it back.
	/// </summary>
	bool TermsAccepted=true;

	/// <summary>
	/// False for each new component. The first publish sets it, so later presses of either publish
	/// button do nothing.
	/// </summary>
	bool savedtoServer;

	//When the next button is clicked, the position of the popup will be set to -0.5 (view charecteristics),thus disappearing in the screen.

	bool publishit,hidebutton;
	// Use this for initialization
	void Start () {
		// Restores normal time speed, because the Invoke and the iTween delays below run on scaled
		// time.
		Time.timeScale=1;
		publishit=false;
		hidebutton=false;
		TermsAccepted=true;
		Publishcount=0;
		// GameObject.Find returns only active objects, so this popup and the others found below
		// must be active when Start runs.
		publishpopup=GameObject.Find("publishsuccses");

		Textfont=Resources.Load("calibrib") as Font;
		
		 Confirmationpopup=GameObject.Find("conformationPage");
		 succespopup=GameObject.Find("spublish");
		Confirmpopup=GameObject.Find("Confirmpopup");
		
		// Every direct child needs a GUITexture. Without one, GetComponent returns null and the
		// enabled assignment throws.
		foreach(Transform child in transform)
		{
			child.GetComponent<GUITexture>().enabled=true;
		}
		
		
		// The scaling feeds each child's current inset size back into GUIItils. Running it a
		// second time would start from already-scaled sizes, so it must run only once per reset of
		// i.
		if(i==0)
		{	i=i+1;
			
			foreach(Transform child in this.transform)
			{
				// Uses a 1280x720 reference. The new inset sits at 0,0, and both width and height
				// are Screen.width divided by values that this call leaves in GUIItils.
				GUIItils.buttoncalculations(child.GetComponent<GUITexture>().pixelInset.width,child.GetComponent<GUITexture>().pixelInset.height,1280f,720f);
				child.GetComponent<GUITexture>().pixelInset=new Rect(0,0,(Screen.width/GUIItils.ydashval),Screen.width/GUIItils.zval);	
			}
			// The Confirmpopup children are scaled like the others but then hidden.
			foreach(Transform child in Confirmpopup.transform)
			{
				GUIItils.buttoncalculations(child.GetComponent<GUITexture>().pixelInset.width,child.GetComponent<GUITexture>().pixelInset.height,1280f,720f);
				child.GetComponent<GUITexture>().pixelInset=new Rect(0,0,(Screen.width/GUIItils.ydashval),Screen.width/GUIItils.zval);	
				child.GetComponent<GUITexture>().enabled=false;
			}
			foreach(Transform child in Confirmationpopup.transform)
			{
				GUIItils.buttoncalculations(child.GetComponent<GUITexture>().pixelInset.width,child.GetComponent<GUITexture>().pixelInset.height,1280f,720f);
				child.GetComponent<GUITexture>().pixelInset=new Rect(0,0,(Screen.width/GUIItils.ydashval),Screen.width/GUIItils.zval);	
			}
		
			 // Splits the finish time into minutes and remaining seconds. The remainder uses %, so
			 // 125 seconds gives 5 seconds.
			 Minutes=Mathf.Abs(Leveltarget.roundedRestSeconds/60);
		 	 Seconds=Mathf.Abs(Leveltarget.roundedRestSeconds%60);
			 Finalminutes=Minutes;
			 Finalseconds=Seconds;
		
		}
		// Integer division scales the level-code text with the screen, so a width of 1280 gives
		// 1280/45 = 28.
		publishtext = GameObject.Find ("lvlcode").GetComponent<GUIText> ();
		publishtext.fontSize = Screen.width / 45;

		
		// Swaps the Publish textures onto existing objects. OnGUI later draws from these same
		// GUITexture textures, so the IMGUI buttons show them too.
		Quit=Resources.Load("Publish/Quit") as Texture2D;
		Publish=Resources.Load("Publish/Publish") as Texture2D;
		NewlevelscoreGui=Resources.Load("Publish/NewlevelscoreGui") as Texture2D;
		Editlevel=Resources.Load("Publish/Editlevel") as Texture2D;

		
		GameObject.Find("Fb").GetComponent<GUITexture>().texture=Publish;
		GameObject.Find("LevelscoreGui").GetComponent<GUITexture>().texture=NewlevelscoreGui;
		GameObject.Find("Next").GetComponent<GUITexture>().texture=Editlevel;
		
		
		w=Screen.width;
		h=Screen.height;
		
		// The IMGUI rects: the score panel on the left; the link, publish and terms on the right;
		// the footer, home and coins along the top; More games and Edit level below the panel.
		// Publishing slides them away.
		LevelboxGui=new LTRect(w/11,w/8,w/3,w/2.75f);
		// At a width of 1280, for example, LevelboxGui sits at 116.4, 160 and is 426.7 by 465.5.
		LevelscoreGui=new LTRect(w/3.5f,w/5.65f,w/3,w/2.75f);
		FlipscoreGui=new LTRect(w/3.5f,w/4.3f,w/3,w/2.75f);
		TimebonusGui=new LTRect(w/3.5f,w/3.5f,w/3,w/2.75f);
		TotalscoreGui=new LTRect(w/3.5f,w/2.9f,w/3,w/2.75f);
		ConditionlinkGui=new LTRect(w/1.6f,w/8,w/7,w/20);
		PublishGui=new LTRect(w/1.6f,w/3.5f,w/7,w/20);
		TermsGui=new LTRect(w/1.6f,w/2.9f,w/7,w/20);
		FooterGui=new LTRect(0,0,w,w/16);
		HomeGui=new LTRect(w/40,0,w/16,w/16);
		CoinsGui=new LTRect(0.75f*w,0,w/16,w/16);
		TotalcoinsGui=new LTRect(0.8f*w,w/80,w/6,w/16);
		MoregamesGui=new LTRect(0.2f*w,w/2.2f,w/6,w/20);
		EditlevelGui=new LTRect(0.53f*w,w/2.2f,w/6,w/20);
		
		
		Time.timeScale=1;
		nowclick=false;
		
		// Backgrounds fade first, after 0.3 s. The other elements slide in with delays from 1.25 s
		// to 2.5 s, so they arrive one after another.
		iTween.FadeTo(GameObject.Find("Bg"),iTween.Hash( "alpha", 0.1 ,"time", 1, "delay",.3,"easetype", "easeOutExpo"));
		iTween.FadeTo(GameObject.Find("Box"),iTween.Hash( "alpha",.15 ,"time", 1, "delay",.3,"easetype", "easeOutExpo"));
		iTween.MoveTo(GameObject.Find("Moregames"),iTween.Hash("y", 0,"time", 1, "delay",1.75,"easetype", "easeOutExpo"));
		iTween.MoveTo(GameObject.Find("Next"),iTween.Hash("y", 0,"time", 1, "delay",2,"easetype", "easeOutExpo"));
		iTween.MoveTo(GameObject.Find("Replay"),iTween.Hash("y", 0,"time", .5f, "delay",2.5,"easetype", "easeOutExpo"));
		iTween.MoveTo(GameObject.Find("Coins"),iTween.Hash("y", .86 ,"time", 1,"delay",1.25,"easetype", "easeOutExpo"));
		iTween.MoveTo(GameObject.Find("Footerup"),iTween.Hash("y", .86 ,"time", 1, "delay",1.25,"easetype", "easeOutExpo"));
		iTween.MoveTo(GameObject.Find("Home"),iTween.Hash("y", .86 ,"time", 1, "delay",1.25,"easetype", "easeOutExpo"));
		iTween.MoveTo(GameObject.Find("Title"),iTween.Hash("y",.86 ,"time", 1, "delay",1.25,"easetype", "easeOutExpo"));
		iTween.MoveTo(GameObject.Find("Cash"),iTween.Hash("y",.92 ,"time", 1, "delay",2.25,"easetype", "easeOutExpo"));

		// Sends Share off screen almost at once; GUITexture positions are in viewport units, so
		// -1.5 is below the bottom.
		iTween.MoveTo(GameObject.Find("Share"),iTween.Hash("y", -1.5 ,"time", .01, "delay",.01,"easetype", "easeOutExpo"));
		iTween.MoveTo(GameObject.Find("Terms"),iTween.Hash("x", .13,"time", 1, "delay",1.35,"easetype", "easeOutExpo"));
		iTween.MoveTo(GameObject.Find("Selectbutton"),iTween.Hash("x",.05,"time", 1, "delay",1.35,"easetype", "easeOutExpo"));
		iTween.MoveTo(GameObject.Find("Fb"),iTween.Hash("x", .13,"time", 1, "delay",1.35,"easetype", "easeOutExpo"));


		// Width 1280 gives font size 1280/35 = 36 for each score text.
		GameObject.Find("Scorelevel").GetComponent<GUIText>().fontSize=Screen.width/35;
		GameObject.Find("Totallevelscore").GetComponent<GUIText>().fontSize=Screen.width/35;
		GameObject.Find("Timebonus").GetComponent<GUIText>().fontSize=Screen.width/35;
		GameObject.Find("Flipsscore").GetComponent<GUIText>().fontSize=Screen.width/35;
		GameObject.Find("Cash").GetComponent<GUIText>().fontSize=Screen.width/35;
		// Keeps the stored time when it is shorter than the current one, else takes the current
		// minutes and seconds. On the first pass after a reset, both already equal the current time.
		bool keepbest=Finalminutes*60+Finalseconds<Mathf.Abs(Leveltarget.roundedRestSeconds);
		if(keepbest)
		{
			Finalminutes=Finalminutes;	
		}
		else
		{
			Finalminutes=Mathf.Abs(Leveltarget.roundedRestSeconds/60);
		}
		if(keepbest)
		{
			Finalseconds=Finalseconds;	
		}
		else
		{
			Finalseconds=Mathf.Abs(Leveltarget.roundedRestSeconds%60);
		}
		
		
		// The bonus depends on the level distance: a time under 0:40, 1:50 or 3:54 earns 3000, so
		// for distance 1 a time of 0:39 earns 3000 and 0:45 earns 1000. For any other distance,
		// neither timebonus nor the Timebonus text is set here.
		switch (Menu.lvldistance) {
		case 1:
			if((System.Math.Abs(Leveltarget.roundedRestSeconds/60))<1 && (System.Math.Abs(Leveltarget.roundedRestSeconds%60))<40)
			{
				GameObject.Find("Timebonus").GetComponent<GUIText>().text=	"3000";
				timebonus=3000;
			}
			else
			{
				GameObject.Find("Timebonus").GetComponent<GUIText>().text=	"1000";
				timebonus=1000;
				
			}
			break;
		case 2:
			if(System.Math.Abs(Leveltarget.roundedRestSeconds)<110)
			{
				GameObject.Find("Timebonus").GetComponent<GUIText>().text=	"3000";
				timebonus=3000;
			}
			else
			{
				GameObject.Find("Timebonus").GetComponent<GUIText>().text=	"1000";
				timebonus=1000;
				
			}	
			break;	
		case 3:
			if(System.Math.Abs(Leveltarget.roundedRestSeconds)<234)
			{
				GameObject.Find("Timebonus").GetComponent<GUIText>().text=	"3000";
				timebonus=3000;
			}
			else
			{
				GameObject.Find("Timebonus").GetComponent<GUIText>().text=	"1000";
				timebonus=1000;
				
			}	
			break;	
		}
		
		
		
		// Total = 1000 + score × 10 + the bonus parsed back from its text. For example, score 50
		// with bonus 3000 gives 4500. For a distance outside 1 to 3, the text is whatever the
		// scene holds, and int.Parse throws if that is not an integer.
		GameObject.Find("Totallevelscore").GetComponent<GUIText>().text=((1000+Motorcycle_Controller.score*10)+int.Parse(GameObject.Find("Timebonus").GetComponent<GUIText>().text)).ToString();
		
		// Integer division halves the total before adding it, so a total of 4501 adds 2250 to the
		// stored cash.
		cashtoassign=PlayerPrefs.GetInt(gameEnum.Earnedcash)+ int.Parse(GameObject.Find("Totallevelscore").GetComponent<GUIText>().text)/2;
		
		// The cash is saved now, so leaving this screen by any route keeps it.
		PlayerPrefs.SetInt(gameEnum.Earnedcash, int.Parse(cashtoassign.ToString()));
		GameObject.Find("Cash").GetComponent<GUIText>().text=PlayerPrefs.GetInt(gameEnum.Earnedcash).ToString();
		
		print("scr" + Screen.height / 5);


		// Clears a saved position and raises the reset flag for scripts outside this component
		// before the player leaves this screen.
		triggercheck.savepos=Vector3.zero;
		Leveltarget.isreset=true;

		Invoke ("adddelay", 3f);
		
	}

	void adddelay(){

	}

	// Update is called once per frame
	void Update () {

		// Responds on the press frame only. Input.mousePosition has a bottom-left origin, the same
		// as GUITexture.GetScreenRect, so no flip is needed.
		if (Input.GetMouseButtonDown(0)) 
		{
			clickcontrol(Input.mousePosition);
		}
	}
	
	
	
	/// <summary>
	/// The checks are separate if statements with no else, so one click runs every branch whose
	/// rect contains it. Each named object must exist, or GameObject.Find returns null and the call
	/// throws.
	/// </summary>
	void clickcontrol(Vector2 pos)
	{
		if(GameObject.Find("Terms").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{	
			Application.OpenURL("http://game-site.example/terms.html");
		}
		
		// Slides the published-code popup and its text off screen, then returns to the editor
		// without test mode.
		if(GameObject.Find("Next").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{			
			iTween.MoveTo(publishpopup.gameObject,iTween.Hash("y", -0.5, "time", 0.5, "delay",0,"easetype", "easeOutExpo"));
			iTween.MoveTo(publishtext.gameObject,iTween.Hash("y", -0.5, "time", 0.5, "delay",0,"easetype", "easeOutExpo"));
			Leveleditretry();
			hidebutton=false;
			BodyTriggerCs.Islevelcompleted=false;
			
		}
		
		// SceneManager.LoadScene finishes on a later frame, so the flags after it are still set.
		// Resetting i makes the next Levelcomplete rescale and capture the time again.
		if(GameObject.Find("Home").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{		
			UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
			
			hidebutton=false;
			BodyTriggerCs.Islevelcompleted=false;
			BodyTriggerCs.EditorlevelComplete=false;
			i=0;
			
		}
		
		if(GameObject.Find("Share").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			// Shares whatever the lvlcode text shows, which is the code written into it.
			LevelParser.shareMyLevelCode(publishtext.text);
		}
		
		// Goes back to Menu flagged to create a new level, and resets i as Home does.
		if(GameObject.Find("Createnew").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
			Menu.Iscreatenew=true;
			Menu.islevelcomplete=false;
			i=0;
		}
		
		// Same as Next, except Leveleditreplay puts the editor back in test mode.
		if(GameObject.Find("Replay").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			
			
			iTween.MoveTo(publishpopup.gameObject,iTween.Hash("y", -0.5, "time", 0.5, "delay",0,"easetype", "easeOutExpo"));
			iTween.MoveTo(publishtext.gameObject,iTween.Hash("y", -0.5, "time", 0.5, "delay",0,"easetype", "easeOutExpo"));
			Leveleditreplay();

			hidebutton=false;
			BodyTriggerCs.Islevelcompleted=false;

			
			
			
		}
		// Toggles on the texture name. Select becomes Deselect, blocks publishing and fades Fb to
		// 0.2 alpha. The reverse accepts again, resets Publishcount and restores Fb to 0.5.
		if(GameObject.Find("Selectbutton").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			
			if(GameObject.Find("Selectbutton").GetComponent<GUITexture>().texture.name=="Select")
			{
				GameObject.Find("Selectbutton").GetComponent<GUITexture>().texture=Resources.Load("Leveleditortexture/Deselect" ) as Texture2D;
				TermsAccepted=false;
				iTween.FadeTo(GameObject.Find("Fb"),iTween.Hash( "alpha",.2,"time", .25, "delay",.3,"easetype", "easeOutExpo"));
			}
			else
			{
				GameObject.Find("Selectbutton").GetComponent<GUITexture>().texture=Resources.Load("Leveleditortexture/Select" ) as Texture2D;
				Publishcount=0;
				TermsAccepted=true;
				iTween.FadeTo(GameObject.Find("Fb"),iTween.Hash( "alpha",.5 ,"time", .25, "delay",.3,"easetype", "easeInExpo"));
				
			}
			
			
		}
		// Publishes only with the terms accepted and not yet saved. savedtoServer is set in this
		// path and in the OnGUI button, so whichever runs first blocks the other.
		if(GameObject.Find("Fb").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			if(TermsAccepted==true)
			{
				if(!savedtoServer)
				{
					
					print("aaaa");
					publishit=true;
					hidebutton=true;
					Publishcount++;
					
					// Each score rect slides to x = -w, fully past the left edge, and keeps its
					// own y.
					LeanTween.move(LevelscoreGui,(new Vector2(-w,w/5.65f)),0.5f,new object[]{"ease",LeanTweenType.easeOutQuad});
					LeanTween.move(FlipscoreGui,(new Vector2(-w,w/4.3f)),0.5f,new object[]{"ease",LeanTweenType.easeOutQuad});
					LeanTween.move(TimebonusGui,(new Vector2(-w,w/3.5f)),0.5f,new object[]{"ease",LeanTweenType.easeOutQuad});
					LeanTween.move(TotalscoreGui,(new Vector2(-w,w/2.9f)),0.5f,new object[]{"ease",LeanTweenType.easeOutQuad});
					LeanTween.move(LevelboxGui,(new Vector2(-w,w/8)),0.5f,new object[]{"ease",LeanTweenType.easeOutQuad});
					iTween.MoveTo(GameObject.Find("Fb"),iTween.Hash("x",-1.5, "time", 1, "delay",1.25,"easetype", "easeOutExpo"));
					iTween.MoveTo(GameObject.Find("Moregames"),iTween.Hash("y",-1.5, "time", 1, "delay",1.25,"easetype", "easeInExpo"));
					iTween.MoveTo(GameObject.Find("Next"),iTween.Hash("y",-1.5 ,"time", 1, "delay",1.25,"easetype", "easeInExpo"));
					iTween.MoveTo(GameObject.Find("Terms"),iTween.Hash("x",-1.5,"time", .2, "delay",.3,"easetype", "easeInExpo"));
					iTween.MoveTo(GameObject.Find("Selectbutton"),iTween.Hash("x",-1.5,"time", .2, "delay",.3,"easetype", "easeInExpo"));
					iTween.MoveTo(GameObject.Find("Fb"),iTween.Hash("x",-1.5,"time", .2, "delay",.3,"easetype", "easeInExpo"));
					// Brings the Createnew button up into view at the bottom once the publish
					// buttons have gone.
					iTween.MoveTo(GameObject.Find("Createnew"),iTween.Hash("y", 0.01f ,"time", 1, "delay",1.25,"easetype", "easeOutExpo"));  
					
					savedtoServer=true;				
	
					
					LevelParser.mee.saveToServer(false);	
				}
			}
			
			
			
			
		}
		
		
	}
	
	void OnGUI()
	{
	
		// OnGUI runs at least twice per frame, for layout and repaint, so these styles are rebuilt
		// on each call.
		GUIStyle buttonstyle= new GUIStyle();
		buttonstyle.padding=new RectOffset(0,0,0,0);
		buttonstyle.font=Textfont;
		buttonstyle.fontSize=Screen.width/35;
		buttonstyle.normal.textColor=Color.white;
		
		GUIStyle totalcoinStyle= new GUIStyle();
		totalcoinStyle.fontSize=Screen.width/35;
		totalcoinStyle.normal.textColor=Color.blue;
		totalcoinStyle.fontStyle=FontStyle.Bold;


		
		
		// Draws with textures taken from the scene's GUITexture objects. LevelboxGui therefore
		// shows the NewlevelscoreGui texture assigned in Start.
		GUI.DrawTexture(LevelboxGui.rect,GameObject.Find("LevelscoreGui").GetComponent<GUITexture>().texture,ScaleMode.StretchToFill);
		GUI.DrawTexture(FooterGui.rect,GameObject.Find("Footerup").GetComponent<GUITexture>().texture,ScaleMode.StretchToFill);
		GUI.DrawTexture(CoinsGui.rect,GameObject.Find("Coins").GetComponent<GUITexture>().texture,ScaleMode.StretchToFill);
		
		
		// Does the same as the Home branch in clickcontrol.
		if(GUI.Button(HomeGui.rect,GameObject.Find("Home").GetComponent<GUITexture>().texture,buttonstyle))
		{	
			UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
			
			hidebutton=false;
			BodyTriggerCs.Islevelcompleted=false;
			BodyTriggerCs.EditorlevelComplete=false;
			i=0;
			
			
		}
		
		if(GUI.Button(MoregamesGui.rect,GameObject.Find("Moregames").GetComponent<GUITexture>().texture,buttonstyle))
		{	
			
			
		}
		
		// Uses the Next texture and does the same as the Next click.
		if(GUI.Button(EditlevelGui.rect,GameObject.Find("Next").GetComponent<GUITexture>().texture,buttonstyle))
		{		
			iTween.MoveTo(publishpopup.gameObject,iTween.Hash("y", -0.5, "time", 0.5, "delay",0,"easetype", "easeOutExpo"));
			iTween.MoveTo(publishtext.gameObject,iTween.Hash("y", -0.5, "time", 0.5, "delay",0,"easetype", "easeOutExpo"));
			Leveleditretry();
			hidebutton=false;
			BodyTriggerCs.Islevelcompleted=false;
			
		}
		

		
		// Unlike the click path, this path also slides the publish, terms and link rects left. It
		// moves More games and Edit level down to y = w, which is below a 1280x720 screen.
		if(GUI.Button(PublishGui.rect,GameObject.Find("Fb").GetComponent<GUITexture>().texture,buttonstyle))
		{
			if(TermsAccepted==true)
			{
				if(!savedtoServer)
				{
					
					print("aaaa");
					publishit=true;
					hidebutton=true;
					Publishcount++;
					
					LeanTween.move(LevelscoreGui,(new Vector2(-w,w/5.65f)),0.5f,new object[]{"ease",LeanTweenType.easeOutQuad});
					LeanTween.move(FlipscoreGui,(new Vector2(-w,w/4.3f)),0.5f,new object[]{"ease",LeanTweenType.easeOutQuad});
					LeanTween.move(TimebonusGui,(new Vector2(-w,w/3.5f)),0.5f,new object[]{"ease",LeanTweenType.easeOutQuad});
					LeanTween.move(TotalscoreGui,(new Vector2(-w,w/2.9f)),0.5f,new object[]{"ease",LeanTweenType.easeOutQuad});
					LeanTween.move(LevelboxGui,(new Vector2(-w,w/8)),0.5f,new object[]{"ease",LeanTweenType.easeOutQuad});
					LeanTween.move(PublishGui,(new Vector2(-w,w/3.5f)),0.5f,new object[]{"ease",LeanTweenType.easeOutQuad});
					LeanTween.move(TermsGui,(new Vector2(-w,w/2.9f)),0.5f,new object[]{"ease",LeanTweenType.easeOutQuad});
					LeanTween.move(ConditionlinkGui,(new Vector2(-w,w/8)),0.5f,new object[]{"ease",LeanTweenType.easeOutQuad});
					
					LeanTween.move(MoregamesGui,(new Vector2(0.2f*w,w)),0.5f,new object[]{"ease",LeanTweenType.easeOutQuad});
					LeanTween.move(EditlevelGui,(new Vector2(0.53f*w,w)),0.5f,new object[]{"ease",LeanTweenType.easeOutQuad});
					
					
					iTween.MoveTo(GameObject.Find("Terms"),iTween.Hash("x",-1.5,"time", .2, "delay",.3,"easetype", "easeInExpo"));
					iTween.MoveTo(GameObject.Find("Selectbutton"),iTween.Hash("x",-1.5,"time", .2, "delay",.3,"easetype", "easeInExpo"));
					iTween.MoveTo(GameObject.Find("Fb"),iTween.Hash("x",-1.5,"time", .2, "delay",.3,"easetype", "easeInExpo"));
					iTween.MoveTo(GameObject.Find("Createnew"),iTween.Hash("y", 0.01f ,"time", 1, "delay",1.25,"easetype", "easeOutExpo"));  
					
					savedtoServer=true;				
					LevelParser.mee.saveToServer(false);
				}
			}
		}
		
		
		// Toggles on TermsAccepted rather than on the texture name, with the same texture, fade
		// and Publishcount changes as the click path.
		if(GUI.Button(TermsGui.rect,GameObject.Find("Selectbutton").GetComponent<GUITexture>().texture,buttonstyle))
		{
			
			if(TermsAccepted==true)
			{
				GameObject.Find("Selectbutton").GetComponent<GUITexture>().texture=Resources.Load("Leveleditortexture/Deselect" ) as Texture2D;
				TermsAccepted=false;
				iTween.FadeTo(GameObject.Find("Fb"),iTween.Hash( "alpha",.2,"time", .25, "delay",.3,"easetype", "easeOutExpo"));
			}
			else
			{
				GameObject.Find("Selectbutton").GetComponent<GUITexture>().texture=Resources.Load("Leveleditortexture/Select" ) as Texture2D;
				Publishcount=0;
				TermsAccepted=true;
				iTween.FadeTo(GameObject.Find("Fb"),iTween.Hash( "alpha",.5 ,"time", .25, "delay",.3,"easetype", "easeInExpo"));
				
			}
			
		}
		
		if(GUI.Button(ConditionlinkGui.rect,GameObject.Find("Terms").GetComponent<GUITexture>().texture,buttonstyle))
		{	
			Application.OpenURL("http://game-site.example/terms.html");
			
		}
		
		
		
		// Redrawn every call. The coins label reads PlayerPrefs live, so it shows the cash saved
		// in Start.
		GUI.Label(TotalcoinsGui.rect,PlayerPrefs.GetInt(gameEnum.Earnedcash).ToString(),totalcoinStyle);
		// Shows the kept time, and FlipscoreGui shows the current one. Neither is zero-padded, so
		// 5 seconds shows as 5, not 05.
		GUI.Label(LevelscoreGui.rect,(Finalminutes+" : "+Finalseconds).ToString(),buttonstyle);
		GUI.Label(FlipscoreGui.rect,(Mathf.Abs(Leveltarget.roundedRestSeconds/60)+" : "+Mathf.Abs(Leveltarget.roundedRestSeconds%60)).ToString(),buttonstyle);
		GUI.Label(TimebonusGui.rect,timebonus.ToString(),buttonstyle);
		// Builds the total from Leveltarget.Scoretoassign, where the Totallevelscore text uses a
		// fixed 1000.
		GUI.Label(TotalscoreGui.rect,(Leveltarget.Scoretoassign+(Motorcycle_Controller.score*10)+timebonus).ToString(),buttonstyle);
		
	}

		/// <summary>
		/// Returns to the editor without test mode. It turns the main camera on with a newly added
		/// RTCameraController, turns off the complete camera and its Loopmove, and moves the
		/// complete setup to x = -1000. It then calls MainView.EditMode and shows the
		/// Playarecontrols. Destroy is deferred to the end of the frame, so the loop that hides
		/// this transform's children still runs.
		/// </summary>
		void Leveleditretry(){
		BodyTriggerCs.EditorlevelComplete=false;
		MainView.nowinTestMode=false;
		GameObject.Find("Camera").GetComponent<Camera>().enabled=true;
		
		
		GameObject.Find("Camera").AddComponent<RTCameraController>();
		
		GameObject.Find("Completecamera").GetComponent<Camera>().enabled=false;
		GameObject.Find("Levelcompletesetup").transform.position=new Vector3(-1000,0,0);
		GameObject.Find("Levelcompleteobj").transform.position=new Vector3(-1.5f,0,0);
		GameObject.Find("Completecamera").GetComponent<Loopmove>().enabled=false;
		Destroy(GameObject.Find("Levelcompleteobj").GetComponent<Levelcomplete>());
		GameObject.Find("Camera").GetComponent<MainView>().EditMode();
		foreach(Transform child in GameObject.Find("Playarecontrols").transform)
		{	child.GetComponent<GUITexture>().enabled=true;
			
		}
		foreach(Transform child in this.transform)
		{
			child.GetComponent<GUITexture>().enabled=false;
		}
	}
	
	/// <summary>
	/// Same steps as Leveleditretry, but with test mode on. It calls no EditMode and leaves this
	/// transform's children enabled.
	/// </summary>
	void Leveleditreplay(){
		BodyTriggerCs.EditorlevelComplete=false;
		MainView.nowinTestMode=true;
		GameObject.Find("Camera").GetComponent<Camera>().enabled=true;
		
		
		GameObject.Find("Camera").AddComponent<RTCameraController>();
		
		GameObject.Find("Completecamera").GetComponent<Camera>().enabled=false;
		GameObject.Find("Levelcompletesetup").transform.position=new Vector3(-1000,0,0);
		GameObject.Find("Levelcompleteobj").transform.position=new Vector3(-1.5f,0,0);
		GameObject.Find("Completecamera").GetComponent<Loopmove>().enabled=false;
		Destroy(GameObject.Find("Levelcompleteobj").GetComponent<Levelcomplete>());
		
		foreach(Transform child in GameObject.Find("Playarecontrols").transform)
		{	child.GetComponent<GUITexture>().enabled=true;
			
		}

	}
	
}
