using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The legacy menu scene. The results screens set islevelcomplete to move on to the next level,
/// or Iscreatenew to open the level editor, before they load it.
/// </summary>
public class Menu : MonoBehaviour {

	public static bool Isdialymode = false;
	public static int lvldistance = 1;
	public static bool islevelcomplete = false;
	public static bool Iscreatenew = false;
	public static int Levelnumber = 1;
	public static int countbike = 1;
	public static int bikenumber = 1;

	void Start(){
		if(islevelcomplete){
			islevelcomplete = false;
			Levelnumber++;
			SceneManager.LoadScene("LEVEL" + Levelnumber);
		}else if(Iscreatenew){
			Iscreatenew = false;
			SceneManager.LoadScene("LevelEditor");
		}
	}
}
