/*
 * Controls level flow inside the level editor and user-made levels. Finish triggers and failure
 * code call the static Notify methods, and these raise events that the enabled instance handles.
 * On failure it either returns to the edit scene or opens the fail panel; on completion it
 * advances editor progress, adds the level score to the saved total, plays sounds and particle
 * effects, and opens the complete panel after a delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelEditorController : MonoBehaviour {
	public static int TotalScore = 0;
	public static int[] fixedscores = new int[] {1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500, 6000, 6500, 7000, 7500, 8000, 8500, 9000, 9500, 10000, 10500, 11000, 11500,
		12000, 12500, 13000, 13500, 14000, 14500, 15000, 15500};
	public static int[] levelscores = new int[] {1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500, 6000, 6500, 7000, 7500, 8000, 8500, 9000, 9500, 10000, 10500, 11000, 11500,
		12000, 12500, 13000, 13500, 14000, 14500, 15000, 15500};
	public static int starsCollected = 0;
	public static Vector3 savepoint = Vector3.one;
	
	/// <summary>
	/// Static, so a handler stays subscribed only while its instance is enabled; OnEnable adds it
	/// and OnDisable removes it.
	/// </summary>
	public static event LevelFail levelFailEvent;
	public static event LevelComplete levelCompleteEvent;
	public LevelFail_BikeMaster lvlFialScriptRef;
	public LevelComplte_BikeMaster lvlCompleteScriptRef;
	public Pause_BikeMaster pauseScriptRef;
	public publishPop_BM publishScriptRef;
	
	public GameObject GameOver;
	
	public static bool isLevelCompleted =false;
	
	public Text[] summaryTxts;
	
	private int flips;
	private int LvlScore;
	
	public oneTimeShare onetimeRef;

    private float[] zpos = new float[] {3f, 1.5f, 0f, 3f, 1.5f, 0f};
    private static Vector3 lcEffectsPos = Vector3.zero;

    public static LevelEditorController instance;

    // Use this for initialization
    void Start () {
        instance = this;
    }

    void OnApplicationPause(){
		if(!isLevelCompleted && !GameController.isLevelFailed && pauseScriptRef)
			pauseScriptRef.Open();
	}
	
	
	public delegate void LevelComplete();
	public delegate void LevelFail();
	
	void OnEnable(){
		levelFailEvent += new LevelFail(levelFailed);
        levelCompleteEvent += new LevelComplete (levelCompleted);
		// Flags are cleared when the controller is enabled so a new run is not treated as already
		// finished.
		isLevelCompleted =false;
		GameController.isLevelCompleted = false;
		GameController.isLevelFailed = false;
	}
	
	void OnDisable(){
		// Removal works with a new delegate because delegates compare equal when target and method
		// match.
		levelFailEvent -= new LevelFail(levelFailed);
        levelCompleteEvent -= new LevelComplete (levelCompleted);
		
	}
	
	void levelFailed(){
		print ("-- level failed");
		// Outside the user-level scene, failing means a test run from the editor, so the bike is
		// cleared and the edit view comes back.
		if(SceneManager.GetActiveScene().name != "LEVEL_USERS"){
			RBike.obj.ClearBikeSet();
			MainView.mee.gotoEditScene();
		}else{
			lvlFialScriptRef.Open();
		}
		if(SoundManager.obj){
			SoundManager.obj.StopBgM();
			SoundManager.obj.PlaySource1Clip(1, 0.5f);
			SoundManager.obj.stopBikeSound();
		}
		GameController.isLevelFailed = true;
	}
	
	void failRunActions(){
	}
	
	void levelCompleted(){
		
		print ("editor complete.... " + SliderControlVertical.levelboardopened);

		// Progress moves on only when the played level is the newest one reached and was opened
		// from the level board; for example, saved 4 and current 4 stores 5.
		if(SliderControlVertical.currentlevel_editor >= PlayerPrefManager.getIntVal(PlayerPrefManager.Editor_levelsplayed,1) && SliderControlVertical.levelboardopened)
		{

			
			SliderControlVertical.currentlevel_editor++;
			PlayerPrefManager.setIntVal(PlayerPrefManager.Editor_levelsplayed, SliderControlVertical.currentlevel_editor);
			SliderControlVertical.levelboardopened = false;
		}
		
		if(SceneManager.GetActiveScene().name == "LEVEL_USERS"){
			DisplaySummary();
		}
		
		// LvlScore is set only by DisplaySummary, so outside the user-level scene this adds
		// whatever value LvlScore last held, zero at first.
		TotalScore = PlayerPrefManager.getIntVal(PlayerPrefManager.totalScore, 0);
		TotalScore += LvlScore;

		PlayerPrefManager.setIntVal(PlayerPrefManager.totalScore, TotalScore);
		
		if(SoundManager.obj){
			SoundManager.obj.StopBgM();
			SoundManager.obj.PlaySource1Clip(0, 1f);
			
		}
		// Opening is delayed 1.5 seconds so the effects and sounds play first.
		lvlCompleteScriptRef.Invoke("Open" , 1.5f );
        StartCoroutine(showLevelCompAnim());
		
		if(SoundManager.obj){
			SoundManager.obj.PlaySource3Clip(0, 0f, " no char sound");
		}
		
		// Setting the completed flags stops the finish trigger from reporting the level complete a
		// second time.
		StopCamera();
		
		print ("--- totalLevelUnlocked" + PlayerPrefManager.getIntVal(PlayerPrefManager.levelsUnlocked, 1));
		
		
		
				
		// AI LEVELS 
		if(SceneManager.GetActiveScene().name == "LevelEditor" && LevelParser.mee)
		{
			LevelParser.mee.saveToServer(true);
		}
	}
	
	void RunActionsLC(){
	}
	
	void DisplaySummary(){
		// Random score between 100 and 499, because the int Random.Range excludes its upper bound.
		LvlScore = UnityEngine.Random.Range( 100, 500 );
		summaryTxts[0].text = "关卡分数 :   " + LvlScore;
		summaryTxts[1].text = "翻转 :    0";
		summaryTxts[2].text = "总得分 :   " + (PlayerPrefManager.getIntVal(PlayerPrefManager.totalScore, 0) + LvlScore);
		
	}
	
	void StopCamera(){
		isLevelCompleted = true;
		GameController.isLevelCompleted = true;
		
	}
	
	public static void NotifyLevelFail(){
		print("Notifying level fail.. in level editor " + SceneManager.GetActiveScene().name);
		levelFailEvent();
	}
	
	public static void NotifyLevelComplete(Vector3 position){
        // Stored statically so the effect coroutine knows where the finish was reached.
        lcEffectsPos = position;
		print ("pos to celebrate");
		levelCompleteEvent();
	}

    IEnumerator showLevelCompAnim()
    {
        GameObject eff = Instantiate(GameEffectsControler.instance.particleSystems[0]) as GameObject;
        // Subtracting -3 on y puts this first effect 3 units up and 3 units left of the finish.
        eff.transform.position = lcEffectsPos - new Vector3(zpos[0],0f - 3, 0f);

        for (int i = 0; i < 3; i++)
        {
            eff = Instantiate(GameEffectsControler.instance.EndParticleEffects[i]) as GameObject;
            // The three end effects appear 3, 1.5 and 0 units left of the finish, half a second
            // apart.
            eff.transform.position = lcEffectsPos - new Vector3(zpos[i], 0f,0f);
            yield return new WaitForSeconds(0.5f);
        }
    }
	
	// Public UI calls
	public void moreGames(){
	}
	
	
	public void GoHome(){
		loading.LoadTheLevel("2StuntmasterMenu");
	}
	
	public void CheckBack(){
		// Back does nothing while the loading screen is showing, or while in test mode.
		if(LevelParser.mee && LevelParser.mee.loadingscreen.activeSelf)
			return;
		
		if(!MainView.nowinTestMode)
		{
			AllMenuController_BikeMaster.startwithPage = 2;
			loading.LoadTheLevel("2StuntmasterMenu");	
		}
	}
	
	
	public void ShowPublish(string code){
		
		publishScriptRef.Open();
		publishScriptRef.ShowPublishedCode(code);
	}
	
	public void Continue_UserLevel(){
		AllMenuController_BikeMaster.startwithPage = 2;
		loading.LoadTheLevel("2StuntmasterMenu");
	}
}
