/*
 * Shows the level-failed screen and turns taps on its buttons into calls on levelFail_BMRef. Each
 * time it is enabled it hides the background and plays its audio, then re-shows the background and
 * re-arms input after half a second. Update raycasts from targetCamera on each click and matches
 * colliders by name: "Home" calls GoHome and "Levelreplay" calls Replay. Both buttons first set
 * GameController.savepoint to Vector3.one and play a scale pulse.
 */
using Parse;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Levelfail : MonoBehaviour {

    public GameObject Titleobj;
    public GameObject Home;
    public GameObject Replay;
    public GameObject Moregames;
    public GameObject Bg;
    public Camera targetCamera;
    public LevelFail_BikeMaster levelFail_BMRef;

    public GameObject pauseBtn;

    /// <summary>
    /// Gates all click handling in Update; OnEnable clears it and MakeretryReadyTrue sets it 0.5 s
    /// later.
    /// </summary>
    public bool retryReady;

    RaycastHit hit;

    void OnEnable()
    {
        Bg.SetActive(false);
        Invoke("Enablebg", 0.5f);
        // Adding the component when it is absent lets the Play call below find an AudioSource.
        if (!GetComponent<AudioSource>())
            gameObject.AddComponent<AudioSource>();
        GetComponent<AudioSource>().Play();

        pauseBtn.SetActive(false);

        // Cleared on every enable so a tap still held from gameplay cannot hit Home or Replay in
        // the first half second.
        retryReady = false;
        Invoke("MakeretryReadyTrue", 0.5f);
    }

    void MakeretryReadyTrue()
    {
        retryReady = true;
    }

    void adddelay()
    {
    }


    void Enablebg()
    {
        Bg.SetActive(true);
    }

    void Update()
    {
        if(retryReady)
        {
            if (Input.GetMouseButtonDown(0))
            {
                Ray ray = targetCamera.ScreenPointToRay(Input.mousePosition);
                // Uses 3D physics, so the buttons need 3D colliders whose names match the strings
                // below exactly.
                if (Physics.Raycast(ray, out hit))
                {
                    Debug.Log(hit.collider.name);

                    if (hit.collider.name == "Home")
                    {
                        Debug.Log("GO home");
                        GameController.savepoint = Vector3.one;

                        // ScaleFrom starts the button at 1.2 times its current scale and shrinks
                        // it back over 0.3 s, e.g. scale 1 starts at 1.2.
                        iTween.ScaleFrom(hit.transform.gameObject, iTween.Hash("scale", hit.transform.localScale * 1.2f, "time", 0.3f));

                        levelFail_BMRef.GoHome();
                    }

                    else if (hit.collider.name == "Levelreplay")
                    {
                        Debug.Log("GO Replay");

                        iTween.ScaleFrom(hit.transform.gameObject, iTween.Hash("scale", hit.transform.localScale * 1.2f, "time", 0.3f));

                        GameController.savepoint = Vector3.one;

                        levelFail_BMRef.Replay();

                    }
                }
            }
        }

    }

}
