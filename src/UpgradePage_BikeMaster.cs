/*
 * Drives the bike upgrade screen: Open and Close switch the camera, the bike and set2 between the
 * menu pose and the upgrade pose. OnEnable slides the page's widgets in and, one second later,
 * decides whether to hide the unlock button. moveCamTo tweens the camera to one of four close-up
 * transforms while the bike turns back to zero rotation. GotoLevel or GotoLvlFromWC hand the
 * chosen level index to the loader. The static instance is set in Awake, before the page hides
 * itself.
 */
using UnityEngine;

public class UpgradePage_BikeMaster : MonoBehaviour {
	public LevelSelection_BikeMaster lvlSelctionScript;
	public Menu_BikeMaster menuScriptRef;
	public UpgradeController_BM upgradeCtrScriptRef;
	public GameObject[] objectsType1;
	public GameObject[] objectsType2;
		
	public Transform upgradeCamPos;
	public Transform trouserCamPos;
	public Transform pantCamPos;
	public Transform helmetPos;
	public GameObject bikeObjectRef;
	public GameObject set2, set3;
	/// <summary>
	/// Distance in world units that OnEnable offsets each widget before tweening it back: above for
	/// objectsType1, below for objectsType2.
	/// </summary>
	private float val=150;
	public GameObject bikeUpgradeEffect;
	/// <summary>
	/// Raised on every enable; being static, it is one count shared by all instances.
	/// </summary>
	public static int bikeUpgradeVisits=0;
	public static UpgradePage_BikeMaster instance;
    /// <summary>
    /// Camera target filled in by moveCamTo and then handed to iTween.
    /// </summary>
    private Vector3 targPos = Vector3.zero;
    private Vector3 targRotation = Vector3.zero;
	void OnEnable () 
	{
		// Re-enables the Play button that GotoLevel disables, so it can be pressed again after
		// returning to this page.
		GameObject.Find ("PlayBtn").GetComponent<UnityEngine.UI.Button>().interactable = true;
		foreach(GameObject go in objectsType1)
		{
			// Stopping any running tween first lets a quick re-open start cleanly. MoveFrom then
			// jumps the object 150 units up and animates it back to where it was over 1.5 s.
			iTween.Stop(go);
			iTween.MoveFrom(go,iTween.Hash("y",go.transform.position.y+val,"time",1.5f,"delay",0f));
		}
		foreach (GameObject goo in objectsType2) 
		{
			iTween.Stop(goo);
			iTween.MoveFrom(goo, iTween.Hash("y", goo.transform.position.y - val, "time", 1.5f,"delay",0f));
		}
		bikeUpgradeVisits++;


        Invoke("HideUnlockBtn", 1f);
    }

	/// <summary>
	/// Sets instance before deactivating, so other code can reach this page while it is hidden;
	/// Open reactivates it later.
	/// </summary>
	void Awake()
	{
		GameObject.Find ("PlayBtn").GetComponent<UnityEngine.UI.Button>().interactable = true;
		instance = this;
		this.gameObject.SetActive (false);
	}

	/// <summary>
	/// Undoes Open: it turns the camera Animator back on and puts the camera at (0,2,0) with no
	/// rotation. The orbit rotator is switched off, the bike goes back to local y 0.07 with
	/// identity rotation, and set2 is hidden.
	/// </summary>
	public void Close()
	{
		this.gameObject.SetActive (false);
		menuScriptRef.menuSet.SetActive (false);
		Camera.main.GetComponent<Animator> ().enabled = true;
        Camera.main.transform.position = new Vector3(0, 2, 0);
        Camera.main.transform.rotation = Quaternion.identity;
        bikeObjectRef.GetComponent<ObjectOrbitRotator>().enabled = false;
        Vector3 position = bikeObjectRef.transform.localPosition;
        position.y = 0.07f;
        bikeObjectRef.transform.localPosition = position;
        set2.SetActive (false);
		bikeObjectRef.transform.rotation = Quaternion.identity;
	}

	/// <summary>
	/// The camera is placed on upgradeCamPos by hand, so its Animator is switched off first to keep
	/// it from driving the camera. The bike is raised to local y 0.8 with orbiting enabled, and the
	/// current bike menu item is chosen before CheckPNBtnsStatus runs.
	/// </summary>
	public void Open()
	{
		this.gameObject.SetActive (true);
		Debug.Log ("Open Upgrade Page "+GetComponent<UpgradeController_BM>().bikeUpgradeRef.current_bikeMenu);
		menuScriptRef.menuSet.SetActive (true);
		Camera.main.GetComponent<Animator> ().enabled = false;
        Camera.main.transform.position = upgradeCamPos.position;
        Camera.main.transform.rotation = upgradeCamPos.rotation;
        bikeObjectRef.GetComponent<ObjectOrbitRotator>().enabled = true;
        Vector3 position = bikeObjectRef.transform.localPosition;
        position.y = 0.8f;
        bikeObjectRef.transform.localPosition = position;
        set2.SetActive (true);
		GetComponent<UpgradeController_BM>().chooseItem(GetComponent<UpgradeController_BM>().bikeUpgradeRef.current_bikeMenu);
		GetComponent<UpgradeController_BM>().CheckPNBtnsStatus ();
	}

	public void OpenLvlSelection()
	{
		// Close runs first so the camera and bike are back in the menu pose before level selection
		// opens.
		Close ();
		lvlSelctionScript.Open ();
	}
	/// <summary>
	/// The loop reads index i-1, so it covers indices 0 to Length-2 and returns true only if every
	/// one of them is 0; the last entry is not read. Each 0 entry is written back as 0 and the
	/// whole array is saved through PlayerPrefManager. Examples: {0,0,1} gives true, {0,1,0} gives
	/// false, and an array of length 0 or 1 gives true.
	/// </summary>
	bool CheckBikeUnlocks()
	{
		bool value = true;
		for(int i =1;i<UpgradeController_BM.itemsLocksStatus.Length;i++)
		{
			if(UpgradeController_BM.itemsLocksStatus[i-1]==0)
			{
			    if (value == true)
                {
                    value = true;
                }
             
				UpgradeController_BM.itemsLocksStatus[i-1]=0;
                PlayerPrefManager.setIntArrayVal(PlayerPrefManager.bikesUnlocked, UpgradeController_BM.itemsLocksStatus);
            }
            else
			{
				value = false;
			}
		}
		Debug.Log ("key : " + value);
        return value;
	}

    public void StoreUnlockBikes()
    {
        
    }

    /// <summary>
    /// Unlocks every bike through UpgradeController_BM.mee and stores "true" under AllbikesDone;
    /// HideUnlockBtn reads that flag on later enables and repeats the unlock.
    /// </summary>
    public void UnlockBikes()
    {
        Debug.Log("unlock bikesss ");  
        UpgradeController_BM.mee.unlockAll_bikeyes();
        PlayerPrefs.SetString(PlayerPrefManager.AllbikesDone, "true");
    }

    public void HideUnlockBtn()
    {
        //unlock bikes
        if (PlayerPrefs.GetString(PlayerPrefManager.AllbikesDone)=="true")
        {
            // The unlock runs before the check below, so CheckBikeUnlocks sees whatever it
            // changed.
            UnlockBikes();
        }
        
        //hide button
        if (CheckBikeUnlocks())
		{
			// The third objectsType2 entry is hidden only when CheckBikeUnlocks returns true; this
			// page never shows it again.
			objectsType2 [2].gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// In single player a locked item returns here with nothing changed; multiplayer skips the lock
	/// check. Otherwise the Play button is disabled until OnEnable turns it back on. levelToLoad
	/// gets the zero-based index, so SelectedLevel 3 becomes 2.
	/// </summary>
	public void GotoLevel()
	{
		if(!Menu_BikeMaster.IsMultiPlayer)
		{
			if(upgradeCtrScriptRef.isItemLocked())
			{
				return;
			}
		}
		GameObject.Find ("PlayBtn").GetComponent<UnityEngine.UI.Button>().interactable = false;
		LevelsManager.levelToLoad = LevelSelection_BikeMaster.SelectedLevel-1;
		loading.LoadTheLevel("1GamePlay");
	}

	/// <summary>
	/// Same level hand-off as GotoLevel, but with no lock check and no Play button change.
	/// </summary>
	public void GotoLvlFromWC()
	{
		LevelsManager.levelToLoad = LevelSelection_BikeMaster.SelectedLevel-1;
		loading.LoadTheLevel("1GamePlay");

	}


	/// <summary>
	/// i picks the target: 1 is trouserCamPos, 2 is helmetPos, 3 is pantCamPos, and any other value
	/// is upgradeCamPos. Camera tweens are stopped so a new choice replaces a move still in flight.
	/// Position and rotation then tween over one second alongside the bike's reset.
	/// </summary>
	public void moveCamTo(int i)
	{

        if (i == 1)
        {
            targPos = trouserCamPos.position;
            targRotation = trouserCamPos.rotation.eulerAngles;
        }
        else if (i == 2)
        {
            targPos = helmetPos.position;
            targRotation = helmetPos.rotation.eulerAngles;
        }
        else if (i == 3)
        {
            targPos = pantCamPos.position;
            targRotation = pantCamPos.rotation.eulerAngles;
        }
        else
        {
            targPos = upgradeCamPos.position;
            targRotation = upgradeCamPos.rotation.eulerAngles;
        }
        SetBikesRotation();

        iTween.Stop(Camera.main.gameObject);
        iTween.MoveTo(Camera.main.gameObject, iTween.Hash("position", targPos, "time", 1));
        iTween.RotateTo(Camera.main.gameObject, iTween.Hash("rotation", targRotation, "time", 1));
    }

    /// <summary>
    /// Turns the bike back to zero rotation over one second and shows bikeUpgradeEffect for one
    /// second.
    /// </summary>
    public void SetBikesRotation()
    {
        iTween.Stop(bikeObjectRef);
        iTween.RotateTo(bikeObjectRef, iTween.Hash("rotation", Vector3.zero, "time", 1));
		bikeUpgradeEffect.SetActive (true);
		Invoke ("hidebikeEffect",1f);
    }

	/// <summary>
	/// Cancelling the other queued calls means the first one due hides the effect. If
	/// SetBikesRotation runs at 0 s and 0.5 s, the effect goes off at 1 s, not 1.5 s.
	/// </summary>
	void hidebikeEffect()
	{
		CancelInvoke ("hidebikeEffect");
		bikeUpgradeEffect.SetActive (false);
	}

    /// <summary>
    /// RotateBy counts in turns, so the bike spins once about y over 1.5 s while its parent rises
    /// from 6 units below its local position. completeAnim stops the bike's tweens at 0.81 s and
    /// cuts the spin short; the parent's move carries on because it is on another object.
    /// </summary>
    public void AnimateBikeObject()
    {
        print(" bef Complete");
        iTween.Stop(bikeObjectRef);
        iTween.RotateBy(bikeObjectRef, iTween.Hash("y", 1, "time", 1.5f));
        iTween.MoveFrom(bikeObjectRef.transform.parent.gameObject, iTween.Hash("y", -6, "islocal", true));
        Invoke("completeAnim", 0.81f);
    }

    public void completeAnim()
    {
        print(" on Complete");
        iTween.Stop(bikeObjectRef);
    }
}
