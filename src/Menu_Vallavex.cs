using UnityEngine;

/// <summary>
/// Slides the legacy menu's buttons and popups in (y 0) and out (y -1.5) with iTween. Its
/// "Userlevels" button opens the user-levels popup.
/// </summary>
public class Menu_Vallavex : MonoBehaviour {

	public static bool InUserlvlActive = false;

	void Start(){
		InUserlvlActive = false;
	}

	void Update(){
		if(Input.GetMouseButtonDown(0) && !InUserlvlActive && GameObject.Find("Userlevels").GetComponent<GUITexture>().HitTest(Input.mousePosition)){
			userlvlUp();
		}
	}

	public static void userlvlUp(){
		slide("Menubuttons", -1.5f);
		slide("Userlvlpopup", 0);
		InUserlvlActive = true;
	}

	public static void userlvlDown(){
		slide("Userlvlpopup", -1.5f);
		InUserlvlActive = false;
	}

	public static void MenuUp(){
		slide("Menubuttons", 0);
	}

	public static void DownloadlvlUp(){
		slide("Downloadpopup", 0);
	}

	public static void CreatelvlUp(){
		slide("Createpopup", 0);
	}

	static void slide(string popup, float y){
		iTween.MoveTo(GameObject.Find(popup), iTween.Hash("y", y, "time", 0.5f, "easetype", "easeOutExpo"));
	}
}
