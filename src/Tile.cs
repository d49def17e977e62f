/*
 * Fills one level-list row from an LVO entry and keeps the raw level name. A left click over the
 * row's play button passes that name to LevelParser.mee.getLevelDataAt.
 */
using UnityEngine;

public class Tile : MonoBehaviour {

	public GUIText srNoTxt;
	public GUIText levelName;
	public GUIText playerName;
	public GUIText playedCount;
	public GUITexture playBtn;
	public GUITexture[] allStars;
    public static GUIText srnumber;
	string levelNameString = string.Empty;
	void Start () {
		// Font sizes scale with screen width. For example, at 1000 pixels wide the level name gets
		// size 33 and the other labels get 20.
		playerName.fontSize = Screen.width / 50;
		levelName.fontSize = Screen.width / 30;
		playedCount.fontSize = Screen.width / 50;
		srNoTxt.fontSize = Screen.width / 50;

	}
	
	 void Update () {
		if (Input.GetMouseButtonDown(0))
		{
            clickcontrol(Input.mousePosition);
		}
	}
	void clickcontrol(Vector2 pos){
		// The hit test uses the current mouse position from the frame in which the button went
		// down.
		if (playBtn.GetComponent<GUITexture>().HitTest (Input.mousePosition))
        {
            print("playlevel" + levelName.text);

             LevelParser.mee.getLevelDataAt(levelNameString , false);
        }
	}
    public void TimeMsg(LVO entry)
    {
        levelName.text = "LEVEL CODE: " + entry.levelname;
        // The label carries a "LEVEL CODE: " prefix, so the bare name is stored separately for the
        // load call.
        levelNameString = entry.levelname;
        playerName.text = entry.uname;
        playedCount.text = "Plays: " + entry.played;
        allstarsHide();

    }

	void allstarsHide(){
		for(int i=0; i< allStars.Length; i++){
		}
	}
}
