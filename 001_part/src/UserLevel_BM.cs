using UnityEngine;

public class UserLevel_BM : MonoBehaviour {

	public UnityEngine.UI.Text  Name;
	public UnityEngine.UI.Text Code;
	public UnityEngine.UI.Text totalPlays;
	public GameObject tick;
	private string levelNameString = string.Empty;
	/// <summary>
	/// Fills one list row. Contains is a substring test, so any played name that includes this
	/// level's name also shows the tick.
	/// </summary>
	public void TimeMsg(LVO voo)
	{
		Code.text= string.Empty + voo.levelname;
		levelNameString = voo.levelname;
		Name.text = voo.uname;
		totalPlays.text = "Plays   "+voo.played;
		if(PlayerPrefs.GetString("iplayedtheselevels",string.Empty).Contains(voo.levelname))
		{
              tick.SetActive(true);
			
		}
		return;
	}
	public void LoadThisLevel()
	{
		print("playlevel"+Name.text);
		LevelParser.mee.getLevelDataAt(levelNameString, false);
		return;
	}


}
