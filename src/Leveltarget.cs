/*
 * Drives the in-level HUD: the pause menu, tutorial hints, button hit-testing and the countdown
 * label. Start rescales the GUITexture children of the pause setup, the controls and, in level
 * "1", the help textures, using the 1280x720 reference passed to GUIItils. Update steps the
 * level-1 tutorial from count and isboost, then passes clicks to clickcontrol, which checks named
 * GUITexture rects for replay, home, pause-home, pause-replay and continue. OnGUI draws the pause
 * button, which animates the pause panel in and freezes time a second later, and draws the timer
 * as mm:ss. Static fields carry state across scene reloads and to other scripts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Leveltarget : MonoBehaviour
{


    public static GameObject Levelfailobj;
    /// <summary>
    /// Static, so it survives the scene reload started by Pause-replay and lets the new instance's
    /// Awake restart the timer.
    /// </summary>
    public static bool isreset;
    public static bool ispaused;
    public Transform Pausesetup;
    public int Score;
    public static int Scoretoassign;
    public static bool isboost;
    /// <summary>
    /// Update compares this with 0 to 4 to choose the tutorial step; Start sets it back to 0.
    /// </summary>
    public static int count;
    public int Targettime;
    public static int Timetoassign;

    private GameObject helpobj;

    public static int levelcount;
    public AudioClip[] Audiosounds;
    private RaycastHit hit;

    private Ray ray;
    public static bool skipIt;

    private Texture2D pausetex;
    private int targetseconds;
    /// <summary>
    /// Time.time at the moment ResetTimer last ran; OnGUI measures elapsed time from it.
    /// </summary>
    public static float startTime;
    public static float restSeconds;
    public static int roundedRestSeconds;
    private int displaySeconds;
    private int displayMinutes;
    private float countDownSeconds;
    private string text;
    GUIStyle style = new GUIStyle();
    GUIStyle myStyle = new GUIStyle();

    Font myFont;




    void Awake()
    {

        // GameObject.Find only returns active objects, so the Levelfail object must be active when
        // this Awake runs.
        Levelfailobj = GameObject.Find("Levelfail");
        Levelfailobj.GetComponent<Levelfail>().enabled = false;
        if (isreset == true)
        {
            ResetTimer();
        }
    }

    // Use this for initialization
    void Start()
    {
        myFont = Resources.Load("calibrib") as Font;

        isboost = false;
        count = 0;
        GetComponent<AudioSource>().Play();
        Timetoassign = Targettime;
        Scoretoassign = Score;
        ispaused = false;
        pausetex = Resources.Load("Pause") as Texture2D;

        // Substring(5) keeps the scene name from index 5 on, e.g. "Level1" gives "1"; a name
        // shorter than 5 characters throws.
        if (SceneManager.GetActiveScene().name.Substring(5) == "1")
        {
            helpobj = GameObject.Find("Helptextures");

            foreach (Transform child in helpobj.transform)
            {
                // buttoncalculations is given the texture's inset size and the 1280x720 reference.
                // The inset is then rebuilt at origin 0,0 from Screen.width divided by the values
                // it leaves in GUIItils.ydashval and zval.
                GUIItils.buttoncalculations(child.GetComponent<GUITexture>().pixelInset.width, child.GetComponent<GUITexture>().pixelInset.height, 1280, 720);
                child.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width / GUIItils.ydashval, Screen.width / GUIItils.zval);
            }

        }


        // The same resize is applied to every pause-menu child and, below, to every child of
        // Controls.
        foreach (Transform child in Pausesetup)
        {
            GUIItils.buttoncalculations(child.GetComponent<GUITexture>().pixelInset.width, child.GetComponent<GUITexture>().pixelInset.height, 1280, 720);
            child.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width / GUIItils.ydashval, Screen.width / GUIItils.zval);
        }


        foreach (Transform child in GameObject.Find("Controls").transform)
        {
            GUIItils.buttoncalculations(child.GetComponent<GUITexture>().pixelInset.width, child.GetComponent<GUITexture>().pixelInset.height, 1280, 720);
            child.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width / GUIItils.ydashval, Screen.width / GUIItils.zval);
        }
    }



    // Update is called once per frame
    void Update()
    {
        if (SceneManager.GetActiveScene().name.Substring(5) == "1" && Introcam.isskiped)
        {
                // Each count value runs one tutorial step: the previous hint slides down to y -1.5
                // and the next slides up to its visible height.
                if (count == 0)
                {
                    iTween.MoveTo(GameObject.Find("Accelhelp"), iTween.Hash("y", 0.25f, "time", 0.5f, "delay", 2, "easeType", "easeOutExpo"));
                }
                if (count == 1)
                {
                    iTween.MoveTo(GameObject.Find("Accelhelp"), iTween.Hash("y", -1.5f, "time", 0.5f, "delay", 0.5f, "easeType", "easeInExpo"));
                    iTween.MoveTo(GameObject.Find("Brakehelp"), iTween.Hash("y", 0.05f, "time", 0.5f, "delay", 1, "easeType", "easeOutExpo"));
                }

                if (count == 2)
                {
                    iTween.MoveTo(GameObject.Find("Brakehelp"), iTween.Hash("y", -1.5f, "time", 0.5f, "delay", 0.5f, "easeType", "easeInExpo"));
                    iTween.MoveTo(GameObject.Find("Righthelp"), iTween.Hash("y", 0.25f, "time", 0.5f, "delay", 1, "easeType", "easeOutExpo"));
                }
                if (count == 3)
                {
                    iTween.MoveTo(GameObject.Find("Righthelp"), iTween.Hash("y", -1.5f, "time", 0.5f, "delay", 0.5f, "easeType", "easeInExpo"));
                    iTween.MoveTo(GameObject.Find("Lefthelp"), iTween.Hash("y", 0.05f, "time", 0.5f, "delay", 1, "easeType", "easeOutExpo"));
                }

                if (count == 4)
                {
                    iTween.MoveTo(GameObject.Find("Lefthelp"), iTween.Hash("y", -1.5f, "time", 0.5f, "delay", 0.5f, "easeType", "easeInExpo"));
                }

                // The boost hint rises after 0.5 s and drops again at 4.5 s; clearing the flag
                // issues the pair only once per time it is set.
                if (isboost == true)
                {
                    iTween.MoveTo(GameObject.Find("Boosthelp"), iTween.Hash("y", 0.25f, "time", 0.5f, "delay", 0.5f, "easeType", "easeOutExpo"));
                    iTween.MoveTo(GameObject.Find("Boosthelp"), iTween.Hash("y", -1.5f, "time", 0.5f, "delay", 4.5f, "easeType", "easeInExpo"));
                    isboost = false;
                }


                // The help textures stay hidden while the pause menu is open.
                if (!ispaused)
                {
                    foreach (Transform child in GameObject.Find("Helptextures").transform)
                    {
                        child.GetComponent<GUITexture>().enabled = true;
                    }
                }
                if (ispaused)
                {
                    foreach (Transform child in GameObject.Find("Helptextures").transform)
                    {
                        child.GetComponent<GUITexture>().enabled = false;
                    }
                }

        }


        if (Input.GetMouseButtonDown(0))
        {
            clickcontrol(Input.mousePosition);
        }
    }

    void Changeclip()
    {
        print("executing");
        GetComponent<AudioSource>().enabled = true;
        GetComponent<AudioSource>().clip = Audiosounds[1];
        GetComponent<AudioSource>().Play();
    }


    void clickcontrol(Vector2 pos)
    {
        // Buttons are looked up by name on every click, so all five objects must be present and
        // active for the lookups to succeed.
        if (GameObject.Find("LevelReplay").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
            // LoadScene takes effect after this frame, so the lines below still run.
            // Time.timeScale is restored because Pause may have set it to 0.
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            Time.timeScale = 1;
            skipIt = true;
            // Pause sets the listener volume to 0, so every exit path restores it unless the
            // player has muted music.
            if (MuteMusic.IsMute == false)
            {
                AudioListener.volume = 1.0f;
            }

        }

        if (GameObject.Find("LevelHome").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
            SceneManager.LoadScene("Menu");
            Time.timeScale = 1;
            if (MuteMusic.IsMute == false)
            {
                AudioListener.volume = 1.0f;
            }
        }


        if (GameObject.Find("Pausehome").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
            SceneManager.LoadScene("Menu");
            Time.timeScale = 1;
            if (MuteMusic.IsMute == false)
            {
                AudioListener.volume = 1.0f;
            }
        }

        if (GameObject.Find("Pausereplay").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
            // Set before reloading so the fresh instance's Awake calls ResetTimer. The player's
            // current position is kept in triggercheck.savepos.
            isreset = true;
            triggercheck.savepos = GameObject.Find("Playerpos").transform.position;
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            ResetTimer();
            Time.timeScale = 1;
            if (MuteMusic.IsMute == false)
            {
                AudioListener.volume = 1.0f;
            }
        }

        if (GameObject.Find("Pausecontinue").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {


            Time.timeScale = 1;
            ispaused = false;
            // Stops a pending Pause if Continue is pressed within the 1 s after pausing, so time
            // is not frozen afterwards.
            CancelInvoke("Pause");


            GameObject.Find("Pausebg").GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width, Screen.height);



            iTween.FadeTo(GameObject.Find("Pausebg"), iTween.Hash("alpha", 0f, "time", 0.1f, "delay", 0.1f, "easetype", "easeOutExpo"));

            iTween.FadeTo(GameObject.Find("Pausebox"), iTween.Hash("alpha", 0f, "time", 0.1f, "delay", 0.1f, "easetype", "easeOutExpo"));

            // GUITexture positions are in viewport space, so x 1.5 moves each button past the
            // right edge of the screen.
            iTween.MoveTo(GameObject.Find("Pausehome"), iTween.Hash("x", 1.5f, "time", 0.1f, "delay", 0.1f, "easetype", "easeOutExpo"));

            iTween.MoveTo(GameObject.Find("Pausemoregames"), iTween.Hash("x", 1.5f, "time", 0.1f, "delay", 0.1f, "easetype", "easeOutExpo"));

            iTween.MoveTo(GameObject.Find("Pausereplay"), iTween.Hash("x", 1.5f, "time", 0.1f, "delay", 0.1f, "easetype", "easeOutExpo"));

            iTween.MoveTo(GameObject.Find("Pausesound"), iTween.Hash("x", 1.5f, "time", 0.1f, "delay", 0.1f, "easetype", "easeOutExpo"));

            iTween.MoveTo(GameObject.Find("Pausecontinue"), iTween.Hash("x", 1.5f, "time", 0.1f, "delay", 0.1f, "easetype", "easeOutExpo"));


            // Brings the controls back to the origin; pausing moves them to x 10, where they are
            // off screen.
            GameObject.Find("Controls").transform.position = new Vector3(0, 0, 0);

            if (MuteMusic.IsMute == false)
            {
                AudioListener.volume = 1.0f;
            }
        }


    }

    void OnGUI()
    {
        // The pause button is not drawn while paused or after Motorcycle_Controller.crash is set.
        if (!ispaused && !Motorcycle_Controller.crash)
        {
            // On a 1280-wide screen this is about x 1207.5, y 13.3 and 64 by 64 pixels, in the
            // top-right corner.
            if (GUI.Button(new Rect(Screen.width / 1.06f, Screen.width / 96, Screen.width / 20, Screen.width / 20), pausetex, style))
            {
                ispaused = true;


                GameObject.Find("Controls").transform.position = new Vector3(10, 0, 0);



                iTween.FadeTo(GameObject.Find("Pausebg"), iTween.Hash("alpha", 0.25f, "time", 0.5f, "delay", 0.2f, "easetype", "easeInExpo"));

                iTween.FadeTo(GameObject.Find("Pausebox"), iTween.Hash("alpha", 0.5f, "time", 0.5f, "delay", 0.2f, "easetype", "easeInExpo"));

                iTween.MoveTo(GameObject.Find("Pausehome"), iTween.Hash("x", 0.3f, "time", 0.5f, "delay", 0.2f, "easetype", "easeInExpo"));

                iTween.MoveTo(GameObject.Find("Pausemoregames"), iTween.Hash("x", 0.66f, "time", 0.5f, "delay", 0.2f, "easetype", "easeInExpo"));

                iTween.MoveTo(GameObject.Find("Pausereplay"), iTween.Hash("x", 0.41f, "time", 0.5f, "delay", 0.2f, "easetype", "easeInExpo"));

                iTween.MoveTo(GameObject.Find("Pausesound"), iTween.Hash("x", 0.54f, "time", 0.5f, "delay", 0.2f, "easetype", "easeInExpo"));

                iTween.MoveTo(GameObject.Find("Pausecontinue"), iTween.Hash("x", 0.28f, "time", 0.5f, "delay", 0.2f, "easetype", "easeInExpo"));

                // Delayed 1 s so the 0.2 s delay plus 0.5 s tweens finish before Time.timeScale 0
                // stops them.
                Invoke("Pause", 1f);
            }
        }


        myStyle.font = myFont;
        myStyle.normal.textColor = Color.yellow;
        myStyle.fontSize = Screen.width / 30;
        if (!Finishblast.isfinished)
        {

            // No timer is drawn in scene "...0", while paused, or before Introcam.nowstart.
            if (SceneManager.GetActiveScene().name.Substring(5) != "0" && !ispaused && Introcam.nowstart)
            {
                float t = Time.time - startTime;
                restSeconds = countDownSeconds - t;

                // Rounded up and then split, e.g. 125.3 s gives 126, which shows as "02:06". Abs
                // keeps both fields non-negative, so -75 shows as "01:15".
                roundedRestSeconds = Mathf.CeilToInt(restSeconds);

                displaySeconds = System.Math.Abs(roundedRestSeconds % 60);
                displayMinutes = System.Math.Abs(roundedRestSeconds / 60);
                text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
                GUI.Label(new Rect(Screen.width / 1.18f, Screen.width / 48f, Screen.width / 3.5f, Screen.width / 3.5f), text, myStyle);
            }
        }
    }


    public static void ResetTimer()
    {
        startTime = Time.time;
    }

    /// <summary>
    /// Mutes all audio and freezes game time; the click handlers in clickcontrol set both back.
    /// </summary>
    void Pause()
    {
        AudioListener.volume = 0;
        Time.timeScale = 0;
    }
}
