/*
 * Runs the level-complete panel: on enable it clears the checkpoint and, after a daily challenge,
 * grants its coin reward once. Its buttons close the panel, replay the scene, return to the menu,
 * or go back to the level editor.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelComplte_BikeMaster : MonoBehaviour {
	
	public GameObject[] objectsType1, objectsType2, objectsType3, objectsType4, objectsType5, objectsType6;
	public GameObject dailyChallangeObject;
	
	public Text textToShow;
	
	private float val = 200f;
	
	private string[] BadgeNames = new string[]{	"Good Job!",
												"Exciting Drive!",
												"You did it!"};
	
	void OnEnable(){
		// Resets the checkpoint so the next run starts from the beginning rather than from a saved
		// point.
		GameController.savepoint = Vector3.one;
		if(DailyChallangePage_BM.isDailyChalLevelPlaying)
		{
			objectsType2[2].SetActive(false);
			dailyChallangeObject.SetActive(true);
			StoreManager.AddCoins(1000, true);
			// Clearing both flags here means the 1000-coin reward is given only once per challenge
			// run.
			DailyChallangePage_BM.isDailyChalLevelPlaying = false;
			DailyChallengeTimer.DailyChallangeActive = false;
		}
	}

	public void InviteFriends(){
	}
	
	void Anim2(){
		// Random.Range with ints excludes the upper bound, so any of the three messages can be
		// picked.
		textToShow.text = BadgeNames[Random.Range(0, BadgeNames.Length)];
		foreach(GameObject gm in objectsType6){
			gm.SetActive(true);
			// Each badge grows from ten times its size down to normal in 0.2 seconds.
			iTween.ScaleFrom(gm, iTween.Hash("Scale", Vector3.one * 10f, "time", 0.2f, "delay", 0, "easeType", iTween.EaseType.easeInOutBack));
		
		}
	}
	
	
	public void Close(){
		gameObject.SetActive(false);
		// Restores normal game speed in case the game was paused or slowed when the panel opened.
		Time.timeScale = 1f;
	}
	
	public void RetryLevelEditor(){
		LevelEditorController.isLevelCompleted = false;
		MainView.mee.gotoEditScene();
		this.Close ();
	}
	
	public void Open(){
	
		gameObject.SetActive(true);
	}
	
	public void Replay(){
		Close();
		
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
		
	}

    public void WatchVideo()
    {
        
    }
    
    public void GoHome(){
        loading.LoadTheLevel("2StuntmasterMenu");
        GameController.totalFails = 0;
    }

    public void NextLevel()
    {
        // Page 1 is the page the menu opens on next; stars are reset before the menu scene loads.
        AllMenuController_BikeMaster.startwithPage = 1;
        GameController.starsCollected = 0;
        GoHome();
    }



    public void Shareit(){
	}
	
	public void Publish(){
		
	}
}
