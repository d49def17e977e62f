using UnityEngine;

/// <summary>
/// Opens the menu scene on the page startwithPage names: 0 the menu, 1 level selection, 2 user
/// levels. It also starts the promo feed load when the scene holds an XMLManager.
/// </summary>
public class AllMenuController_BikeMaster : MonoBehaviour {

	public static int startwithPage = 0;
	public Menu_BikeMaster menuScriptRef;
	public UserLevels_BM userLevelsRef;
	public string feedURL = string.Empty;

	void Start(){
		if(XMLManager.instance)
			XMLManager.instance.LoadXML(feedURL, Screen.width, Screen.height);

		if(startwithPage == 1){
			menuScriptRef.OpenLevelSelection();
		}else if(startwithPage == 2){
			menuScriptRef.Close();
			userLevelsRef.Open();
		}else{
			menuScriptRef.Open(0f);
		}
		startwithPage = 0;
	}
}
