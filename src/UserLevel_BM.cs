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
	public void TimeMsg(LVO voo)
	{
		Code.text= string.Empty + voo.levelname;
		levelNameString = voo.levelname;
		Name.text = voo.uname;
		totalPlays.text = "Plays   "+voo.played;
		if(System.Array.IndexOf(PlayerPrefs.GetString("iplayedtheselevels",string.Empty).Split('_'), voo.levelname) >= 0)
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
