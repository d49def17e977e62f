/*
 * A static helper that loads a scene by name through SceneManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class loading : MonoBehaviour {

	public static void LoadTheLevel(string levelName){
		SceneManager.LoadScene(levelName);
	}
}
