/*
 * Runs the main menu panel. Open activates it and plays staggered iTween entrance animations, and
 * Close hides it and clears the multiplayer flag. The navigation methods call Close before opening
 * the level selection or settings panel. The static instance, set in Awake, and the static flags
 * let other scripts reach this menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_BikeMaster : MonoBehaviour 
{
	public LevelSelection_BikeMaster lvlSelection;
	public Settings_BikeMaster settingsRef;
	public GameObject menuSet;
	public GameObject[] objectsType1;
	public GameObject[] objectsType2;
	public GameObject[] objectsType3;
	public GameObject[] objectsType4;
	public static bool isAuthenticated = false;
	public static bool IsMultiPlayer;
	public static bool goingtoFail;
	public static Menu_BikeMaster instance;
	private float moveValue = 1000f;
	public static bool signInFromLB;
	public static bool signInFromAch;

	void Awake()
	{
		instance  =this;
	}

	void Start () 
	{
		signInFromLB = false;
		signInFromAch = false;
		// Sets the slide distance to 40% of screen height, so 1080 px gives 432.
		moveValue = Screen.height *0.4f;
		changeSignInSkin();
	}

	public void GotoScene ()
	{
	}
	private void  checkAuthentication()
	{
	}
	public void Close()
	{
		menuSet.SetActive(false);
		gameObject.SetActive(false);
		IsMultiPlayer = false;
	}
	
	public void Open(float delay = 0.0f)
	{
		Debug.Log("delay "+ delay);
		gameObject.SetActive(true);
		// Type-3 objects pop in from 0.1 scale, each one 1.8 s after the last: 0, 1.8, 3.6 s when
		// delay starts at 0.
		foreach (GameObject t3 in objectsType3) 
		{
			iTween.Stop(t3);
			iTween.ScaleFrom(t3, iTween.Hash("Scale", Vector3.one * 0.1f , "time",  0.5f, "delay", delay, "easeType", iTween.EaseType.easeOutElastic));
			delay += 1.8f;
		}
		delay = 1f;
		foreach (GameObject t1 in  objectsType1)
		{
			iTween.Stop(t1);
			// Type-1 objects slide in from the left, 0.2 s apart, starting at 1 s.
			iTween.MoveFrom(t1, iTween.Hash("x" ,t1.transform.position.x - moveValue, "time", 0.2f, "delay",delay));
			delay += 0.2f;
		}
		delay = 1.3f;
		foreach (GameObject t2 in  objectsType2)
		{
			iTween.Stop(t2);
			// Type-2 objects slide in from the right all at once, since delay is never advanced
			// here.
			iTween.MoveFrom(t2, iTween.Hash("x" ,t2.transform.position.x + moveValue, "time", 0.5f, "delay",delay));
		}

		// Delay is still 1.3 here, so this fires 3.3 s after opening.
		Invoke("checkAuthentication",delay+2.0f);
	}


	public void OpenLevelSelection()
	{
		Close();
		lvlSelection.Open();
	}

	public void OpenWorldSelection(bool isMultiPlayer)
	{
		Close();
		IsMultiPlayer = false;
		SelectWorld_BM.selectedWorld = 1;
		lvlSelection.Open();
	}

	public void OpenLogInPop()
	{

	}

	public void OpenSettings()
	{
		Close();
		settingsRef.Open();
	}

	public bool isMenuOpen()
	{
		// This is also false when a parent object is inactive.
		return gameObject.activeInHierarchy;
	}
	public void showAchivs()
	{
	}
	
	public void showLBs()
	{
	}

	public void watchvideo()
	{
	}

	private void changeSignInSkin(string obj = "")
	{
	}
	
	public void SignInOrOut()
	{
	}
	
	public void MoreGames ()
	{
	}

	public void OpenUserLevels ()
	{
	}
}
