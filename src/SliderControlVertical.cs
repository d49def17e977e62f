using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The level board: one row per server level (a copy of tile, a Tile or a UserLevel_BM row), listed
/// from a given level number.
/// currentlevel_editor counts the board levels finished, saved as Editor_levelsplayed.
/// </summary>
public class SliderControlVertical : MonoBehaviour {

	public static SliderControlVertical mee;
	public static int currentlevel_editor = 1;
	public static bool levelboardopened = false;
	public GameObject levelBoard;
	public GameObject tile;
	public int tilesPerPage = 100;
	public float spaceBetween = 0.1f;
	private List<GameObject> tiles = new List<GameObject>();

	void Awake(){
		mee = this;
		currentlevel_editor = PlayerPrefManager.getIntVal(PlayerPrefManager.Editor_levelsplayed, 1);
	}

	public void clearTiles(){
		foreach(GameObject tile in tiles)
			Destroy(tile);
		tiles.Clear();
	}

	/// <summary>
	/// Opens the board on the server's levels from number first (counted from 1, in upload order).
	/// </summary>
	public void createTiles(int first){
		levelBoard.SetActive(true);
		levelboardopened = true;
		int i = 0;
		foreach(LevelServer.Level level in LevelServer.List(first, tilesPerPage)){
			GameObject row = (GameObject)Instantiate(tile, new Vector3(0.1f, 0.8f - i * spaceBetween, 1), Quaternion.identity);
			row.transform.parent = levelBoard.transform;
			LVO entry = new LVO();
			entry.levelname = level.code;
			entry.uname = level.maker;
			entry.played = level.plays.ToString();
			row.SendMessage("TimeMsg", entry);
			tiles.Add(row);
			i++;
		}
	}
}
