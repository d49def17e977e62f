/*
 * When an object tagged "Frontwheel" enters this trigger and the motorcycle has not crashed, the
 * script marks the run finished and moves the "Controls" object to (10,0,0). It also starts two
 * timed waves of fireworks and sends "Changeclip" to the "Leveltarget" object. Three seconds
 * later, lvlcomplete reports completion through BodyTriggerCs.mee in the "LevelEditor" and
 * "LEVEL_USERS" scenes. In every other scene, the coroutine loads the result scene after about
 * 4.25 s. The static isfinished flag is cleared in Start and set at the finish.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Finishblast : MonoBehaviour
{
    GameObject blasteffect;
    public Transform blastobj;
    public Transform blastobj2;
    /// <summary>
    /// Static, so it can be read without a reference to this component; it is false until the
    /// finish trigger fires in the current scene.
    /// </summary>
    public static bool isfinished;
    GameObject Targetobject;

    void Start()
    {
        // Looked up once by name and reused when the finish triggers.
        Targetobject = GameObject.Find("Leveltarget");
        isfinished = false;
        
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Frontwheel")
        {
           // A crash already in progress blocks the finish, so none of the completion steps start.
           if(!Motorcycle_Controller.crash)
            {
                print("TriggerChecking");
                isfinished = true;
                GameObject.Find("Controls").transform.position = new Vector3(10f, 0f, 0f);
                StartCoroutine(waitforblast());
                Targetobject.SendMessage("Changeclip");
                // Completion reporting runs 3 s after the finish.
                Invoke("lvlcomplete", 3f);
                Invoke("Stoprecording", 2.6f);
            }

        }
    }

    void Stoprecording()
    {
    }

    /// <summary>
    /// Scene dispatch: LevelEditor calls Levelcomplete, and LEVEL_USERS calls Dailymodecompleted in
    /// daily mode or Downloadedlevel otherwise. Any other scene does nothing here and is handled by
    /// the end of waitforblast.
    /// </summary>
    void lvlcomplete()
    {
       
            print(Menu.Isdialymode + " finish blast is dailymode");
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "LevelEditor")
            {
                 BodyTriggerCs.mee.Levelcomplete();
            }
            else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "LEVEL_USERS")
            {
                if (Menu.Isdialymode)
                {
                    BodyTriggerCs.mee.Dailymodecompleted();
                }
                else
                {
                      BodyTriggerCs.mee.Downloadedlevel();
                    
                }
            }
    }
    /// <summary>
    /// Timeline from the trigger: at 0.5 s there is a burst at each child of blastobj, and at 1.25
    /// s one at each child of blastobj2, each destroyed after 2 s. At 4.25 s the scene check runs.
    /// Enumerating a Transform yields its direct children.
    /// </summary>
    IEnumerator waitforblast()
    {
        yield return new WaitForSeconds(.5f);
        foreach (Transform t in blastobj)
        {
            GameObject blaste = (GameObject)Instantiate(Resources.Load("FireworksEffect") as GameObject, t.transform.position, t.transform.rotation);
            Destroy(blaste, 2f);

        }

        yield return new WaitForSeconds(.75f);
        foreach (Transform t in blastobj2)
        {
            GameObject blaste = (GameObject)Instantiate(Resources.Load("FireworksEffect") as GameObject, t.transform.position, t.transform.rotation);
            Destroy(blaste, 2f);

        }
        yield return new WaitForSeconds(3);
        // These checks exclude exactly the two scenes lvlcomplete handles, so each scene takes one
        // completion path.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "LEVEL_USERS")
        {
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "LevelEditor")
            {
                checklevelcomplete();
            }
        }
    }

    void checklevelcomplete()
    {
        // Level 13 loads "Gamewin"; any other level number loads "NewLevelComplete".
        if (Menu.Levelnumber != 13)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("NewLevelComplete");

        }
        else
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Gamewin");
        }
    }
}
