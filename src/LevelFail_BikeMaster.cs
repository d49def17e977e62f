/*
 * Runs the level-failed panel: opening it shows the panel, and its buttons close it, reload the
 * current scene, or return to the menu after clearing the fail count.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelFail_BikeMaster : MonoBehaviour {
	
	public GameObject[] objectsType1, objectsType2;
	
	public Text textToShow;
	
	private float val = 100f;
	
	private string[] failText = new string[]{	"Try  again now!",
												"You Failed!",
												"Track Crash!",
												"Bike Busted!"};
	
	// Use this for initialization
	void OnEnable () {
		// Restores normal game speed when the panel appears so its animations and buttons work.
		Time.timeScale = 1f;
	}
	
	public void Close(){
		gameObject.SetActive(false);
		Time.timeScale = 1f;
	}
	
	public void Open(){
		gameObject.SetActive(true);
	}
	
	public void Replay(){
		Close();
		
		// Reloads by build index so a failed run starts over in the same scene.
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

	}

    public void GoHome(){

        loading.LoadTheLevel("2StuntmasterMenu");
        GameController.totalFails = 0;
    }
}
