/*
 * NotifyLevelFail and NotifyLevelComplete raise static events that the enabled instance subscribes
 * to in OnEnable. A fail either opens a continue page with a 5-second timer or fails after one
 * second, then shows the fail UI and lowers that level's score. A completion banks the current
 * level score into the stored total, unlocks the next level, plays end effects and fills the
 * summary texts. Per-level scores live in static arrays indexed by SelectedLevel − 1, and
 * isLevelCompleted blocks fail handling after a finish.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    public static int TotalScore = 0;

    /// <summary>
    /// Full score per level: 30 entries from 1000 to 15500 in steps of 500, so SelectedLevel must
    /// be between 1 and 30.
    /// </summary>
    public static int[] fixedscores = new int[] { 1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500,
        6000, 6500, 7000, 7500, 8000, 8500, 9000, 9500, 10000, 10500, 11000, 11500, 12000, 12500, 13000, 13500, 14000, 14500, 15000, 15500
    };



    /// <summary>
    /// Running score per level; it drops on each fail and is restored to the fixedscores value on
    /// completion.
    /// </summary>
    public static int[] levelscores = new int[] { 1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500,
        6000, 6500, 7000, 7500, 8000, 8500, 9000, 9500, 10000, 10500, 11000, 11500, 12000, 12500, 13000, 13500, 14000, 14500, 15000, 15500
    };

    public static int starsCollected = 0;

    /// <summary>
    /// Vector3.one means "no checkpoint"; any other value makes levelFailed open the continue page
    /// instead of failing directly.
    /// </summary>
    public static Vector3 savepoint = Vector3.one;

    public static int totalFails = 0;

    public static bool isLevelFailed = false;
    public static bool IsFailedNow = false;
    public static bool Watchingvideo = false;




    public static string WonedReward = "0";

    public delegate void LevelFail();
    /// <summary>
    /// The Notify methods invoke these events without a null check, so an instance must be enabled
    /// and subscribed before either is called.
    /// </summary>
    public static event LevelFail levelFailEvent;

    public GameObject FailObj;
    public Levelfail levelFailRef;
    public GameObject prefailPg;

    public delegate void LevelComplete();
    public static event LevelComplete levelCompleteEvent;
    public static bool isLevelCompleted = false;
    public LevelComplte_BikeMaster lvlCompleteScriptRef;
    public Pause_BikeMaster pauseScriptRef;
    public SkipLevel_BM skipLvlRef;
    public oneTimeShare ShareLevelUnlockRef;
    public GameObject GameOver;
    public Text[] summaryTxts;

    int flips;
    int LvlScore;

    static Vector3 lcEffectsPos = Vector3.zero;

    /// <summary>
    /// Horizontal offsets subtracted from the effect position; only indices 0 to 2 are read.
    /// </summary>
    float[] zpos = new float[] { 3f, 1.5f, 0, 3f, 1.5f, 0 };

    public static GameController Instance;
    public UnityEngine.UI.Image ContimueTime_img;
    // Use this for initialization
    void Start()
    {
        WonedReward = "0";

        Instance = this;
        IsFailedNow = false;
    }
    void OnApplicationPause()
    {

    }
    /// <summary>
    /// Resets both outcome flags each time the controller is enabled, so a new attempt can fail or
    /// finish.
    /// </summary>
    void OnEnable()
    {
        levelFailEvent += levelFailed;
        levelCompleteEvent += levelCompleted;

        isLevelFailed = false;
        isLevelCompleted = false;
    }

    void OnDisable()
    {
        levelFailEvent -= levelFailed;
        levelCompleteEvent -= levelCompleted;
    }

    void MakeRealfail()
    {
        MakeFullFail();
    }

    public void UpdateText(float Val)
    {
        ContimueTime_img.fillAmount = Val;
    }


    /// <summary>
    /// With a checkpoint, the continue page fills its timer over 5 s and then fails; without one,
    /// the level fails after 1 s. IsFailedNow blocks repeat fails until Start or a watched video
    /// clears it.
    /// </summary>
    void levelFailed()
    {
        if (savepoint != Vector3.one)
        {
            if (!IsFailedNow)
            {
                IsFailedNow = true;
              prefailPg.gameObject.SetActive(true);
                // Tweens 0 to 1 linearly over 5 s, calling UpdateText each step to fill the timer
                // image. MakeRealfail fires at the end unless watchVideoResume cancels both.
                iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "easetype", iTween.EaseType.linear, "time", 5, "onupdate", "UpdateText"));
                Invoke("MakeRealfail", 5);
            }
        }
        else
        {
            if (!IsFailedNow)
            {
                IsFailedNow = true;
                Invoke("MakeFullFail", 1);
            }
        }





    }
    public void MakeFullFail()
    {
        Debug.Log("-- level failed " + LevelSelection_BikeMaster.SelectedLevel);
        prefailPg.gameObject.SetActive(false);
     
            if (levelFailRef)
                levelFailRef.gameObject.SetActive(true);
       
        FailObj.SetActive(true);
        // Each fail subtracts 100, clamped between half the full score and the full score. For
        // level 1 the score goes 900, 800, 700, 600, 500 and then stays at 500.
        levelscores[LevelSelection_BikeMaster.SelectedLevel - 1] -= 100;
        levelscores[LevelSelection_BikeMaster.SelectedLevel - 1] = Mathf.Clamp(levelscores[LevelSelection_BikeMaster.SelectedLevel - 1], (fixedscores[LevelSelection_BikeMaster.SelectedLevel - 1] / 2), (fixedscores[LevelSelection_BikeMaster.SelectedLevel - 1]));
        isLevelFailed = true;
        totalFails++;


        // The fail counter wraps to 0 at 15; GoHome also resets it.
        if (totalFails >= 15)
        {
            totalFails = 0;
        }
      
        // Music stops and the fail clip plays 5 s after the fail UI appears.
        Invoke("StopeSounddds", 5f);
    }
   

    void StopeSounddds()
    {
        if (SoundManager.obj)
        {
            SoundManager.obj.StopBgM();
            SoundManager.obj.PlaySource1Clip(1, 0.5f);
            SoundManager.obj.stopBikeSound();
        }
    }

    void failRunActions()
    {
    }



    public void LevelFailed()
    {
        // Clears the checkpoint before the guard, so it is reset even when the level already
        // finished.
        savepoint = Vector3.one;
        if (isLevelCompleted)
            return;

        if (SoundManager.obj)
        {
            SoundManager.obj.StopBgM();
            SoundManager.obj.PlaySource1Clip(0, 1f);
        }

        if (SoundManager.obj)
        {
            SoundManager.obj.PlaySource3Clip(0, 0, " no char sound");

        }
        // StopCamera sets isLevelCompleted, so later NotifyLevelFail calls are ignored.
        StopCamera();
        MultiPlayerFinish(false);
    }

    public void levelCompleted()
    {

        savepoint = Vector3.one;





        // Stops a second completion from banking the score twice.
        if (isLevelCompleted)
            return;

        if (SoundManager.obj)
        {
            SoundManager.obj.StopBgM();
            SoundManager.obj.PlaySource1Clip(0, 1f);
        }

        if (SoundManager.obj)
        {
            SoundManager.obj.PlaySource3Clip(0, 0, " no char sound");

        }
        // After this, both the guard above and NotifyLevelFail ignore further outcomes for this
        // attempt.
        StopCamera();

        if (Menu_BikeMaster.IsMultiPlayer)
        {
            MultiPlayerFinish(true);
            return;
        }

        Debug.Log("lvcompleted......");
        // Takes the current, possibly reduced score before restoring the full one for the next
        // play. For example, after two fails on level 2 it banks 1300 and resets the level to
        // 1500.
        LvlScore = levelscores[LevelSelection_BikeMaster.SelectedLevel - 1];
        levelscores[LevelSelection_BikeMaster.SelectedLevel - 1] = fixedscores[LevelSelection_BikeMaster.SelectedLevel - 1];

        TotalScore = PlayerPrefManager.getIntVal(PlayerPrefManager.totalScore, 0);
        TotalScore += LvlScore;

        PlayerPrefManager.setIntVal(PlayerPrefManager.totalScore, TotalScore);


        // Opens the completion page 1.5 s later so the end effects show first.
        lvlCompleteScriptRef.Invoke("Open", 1.5f);

        string bikeslvls = PlayerPrefs.GetString(PlayerPrefManager.AllbikesDone, "false");
        UnlockNextLevel();

        StartCoroutine(showLevelCompAnim());

        Debug.Log("--- totalLevelUnlocked" + PlayerPrefManager.getIntVal(PlayerPrefManager.levelsUnlocked, 1));
        DisplaySummary();
    }

    public void UnlockNextLevel()
    {
        // The shared unlock count is used unless world 1 or 2 is selected, which read their own
        // keys.
        int lvl = PlayerPrefManager.getIntVal(PlayerPrefManager.levelsUnlocked, 1);


        if (SelectWorld_BM.selectedWorld == 1)
        {
            lvl = PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wa_Unlocked, 1);
        }
        else if (SelectWorld_BM.selectedWorld == 2)
        {
            lvl = PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wb_Unlocked, 1);
        }

        // Only finishing the highest unlocked level outside a daily challenge advances the count
        // and grants 2000 coins; replays leave the reward at "0".
        if (lvl == LevelSelection_BikeMaster.SelectedLevel && !DailyChallangePage_BM.isDailyChalLevelPlaying)
        {
            lvl += 1;
            WonedReward = 2000 + string.Empty;
            StoreManager.AddCoins(2000, false);
        }

        Debug.Log("lvl unlocked" + lvl);
        // The shared key is always written, and the world key as well for worlds 1 and 2.
        PlayerPrefManager.setIntVal(PlayerPrefManager.levelsUnlocked, lvl);

        if (SelectWorld_BM.selectedWorld == 1)
        {
            PlayerPrefManager.setIntVal(PlayerPrefManager.levels_Wa_Unlocked, lvl);
        }
        else if (SelectWorld_BM.selectedWorld == 2)
        {
            PlayerPrefManager.setIntVal(PlayerPrefManager.levels_Wb_Unlocked, lvl);
        }

        // A daily challenge level shows a reward of 1000, set after the checks above.
        if (DailyChallangePage_BM.isDailyChalLevelPlaying)
        {
            WonedReward = "1000";
        }
    }

    void RunActionsLC()
    {
    }


    void DisplaySummary()
    {
        summaryTxts[0].text = "关卡分数 :   " + LvlScore;
        summaryTxts[1].text = "奖励 :   " + WonedReward;
        summaryTxts[2].text = "总得分 :   " + PlayerPrefManager.getIntVal(PlayerPrefManager.totalScore, 0);
        // The clamp runs after the texts are written, so it only affects later reads of
        // TotalScore, not the stored value.
        TotalScore = Mathf.Clamp(TotalScore, 0, 100090);
    }

    void StopCamera()
    {
        isLevelCompleted = true;
    }

    public static void NotifyLevelFail()
    {
        Debug.Log("Notifying level fail..");

        if (!isLevelCompleted)
            levelFailEvent();
    }

    public static void NotifyLevelComplete(Vector3 position)
    {
        // Celebration effects are centred 6 units below the given position.
        lcEffectsPos = position + new Vector3(0, -6, 0);
        Debug.Log("pos to celebrate");
        levelCompleteEvent();
    }

    IEnumerator showLevelCompAnim()
    {
        GameObject eff = (GameObject)Instantiate(GameEffectsControler.instance.particleSystems[0]);
        // The first effect sits 3 units left of and 3 units above lcEffectsPos; the loop then
        // places three end effects at x offsets −3, −1.5 and 0, half a second apart.
        eff.transform.position = lcEffectsPos - (new Vector3(zpos[0], -3, 0));



        for (int i = 0; i < 3; i++)
        {
            eff = (GameObject)Instantiate(GameEffectsControler.instance.EndParticleEffects[i]);
            eff.transform.position = lcEffectsPos - (new Vector3(zpos[i], 0f, 0));

            yield return new WaitForSeconds(.5f);
        }

    }


    public void moreGames()
    {
    }



    public void GoHome()
    {
        loading.LoadTheLevel("2StuntmasterMenu");


        totalFails = 0;



     
    }

    public void watchVideoResume()
    {
        // Clears IsFailedNow and cancels the pending MakeRealfail and the timer tween so the rider
        // can resume; savepoint is left as is, so a later fail opens the continue page again.
        Watchingvideo = true;
        IsFailedNow = false;
        CancelInvoke("MakeRealfail");
        iTween.Stop(gameObject);
        prefailPg.gameObject.SetActive(false);
        Debug.Log("<------Ad-----> ");
    }



    #region MultiPlayer Functions

    public void MultiPlayerFinish(bool isWin)
    {
    }

    #endregion
}
