using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The legacy menu scene. The results screens set islevelcomplete to move on to the next level,
/// or Iscreatenew to open the level editor, before they load it. Its "Play" button opens level
/// Levelnumber, and "Bike1" to "Bike3" choose the bike whose skins the bike parts take.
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

	void Update(){
		if(!Input.GetMouseButtonDown(0))
			return;
		if(Hit("Play"))
			SceneManager.LoadScene("LEVEL" + Levelnumber);
		for(int i = 1; i <= 3; i++)
			if(Hit("Bike" + i))
				chooseBike(i);
	}

	public static void chooseBike(int number){
		bikenumber = number;
		countbike = number;
		biketexturechange.isbikeclicked = true;
	}

	static bool Hit(string button){
		GameObject g = GameObject.Find(button);
		return g && g.GetComponent<GUITexture>().HitTest(Input.mousePosition);
	}
}
