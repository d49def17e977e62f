using UnityEngine;

public class UserLevel_BM : MonoBehaviour {

	public UnityEngine.UI.Text  Name;
	public UnityEngine.UI.Text Code;
	public UnityEngine.UI.Text totalPlays;
	public GameObject tick;
	private string levelNameString = string.Empty;
	/// <summary>
	/// Fills one list row; the tick shows when this level's name is one of the played names.
	/// </summary>
	public void TimeMsg(LVO entry)
	{
		Code.text= string.Empty + entry.levelname;
		levelNameString = entry.levelname;
		Name.text = entry.uname;
		totalPlays.text = "Plays   "+entry.played;
		if(System.Array.IndexOf(PlayerPrefs.GetString("iplayedtheselevels",string.Empty).Split('_'), entry.levelname) >= 0)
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
