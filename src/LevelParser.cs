using UnityEngine;
using UnityEngine.SceneManagement;
using System.Globalization;

/// <summary>
/// Moves user levels to and from the level server. A level is saved as its distance on the
/// first line and one line per piece: name;x;y;z;rx;ry;rz. Codes are kept "_"-joined in
/// PlayerPrefs: "createulevels" for saved ones, "ulevels" and "iplayedtheselevels" for played
/// ones.
/// </summary>
public class LevelParser : MonoBehaviour {

	public static LevelParser mee;
	public GameObject loadingscreen;
	public Transform levelHolder;
	public string userName = "Player";
	static string levelToBuild;

	void Awake(){
		mee = this;
	}

	void Start(){
		if(levelToBuild != null && SceneManager.GetActiveScene().name == "LEVEL_USERS")
			buildLevel(levelToBuild);
	}

	/// <summary>
	/// Saves the pieces under levelHolder and shows the new code: in the publish popup when
	/// inPopup is set, else in the "lvlcode" text.
	/// </summary>
	public void saveToServer(bool inPopup){
		string data = Menu.lvldistance.ToString();
		foreach(Transform piece in levelHolder){
			Vector3 position = piece.position, rotation = piece.eulerAngles;
			data += "\n" + string.Join(";", piece.name.Replace("(Clone)", string.Empty),
				toText(position.x), toText(position.y), toText(position.z), toText(rotation.x), toText(rotation.y), toText(rotation.z));
		}
		string code = LevelServer.Save(userName, data);
		addCode("createulevels", code);
		print("level saved " + code);
		if(inPopup)
			LevelEditorController.instance.ShowPublish(code);
		else
			GameObject.Find("lvlcode").GetComponent<GUIText>().text = code;
	}

	/// <summary>
	/// Fetches the level of that code and plays it in "LEVEL_USERS", which builds it on each load.
	/// </summary>
	public void getLevelDataAt(string code, bool dailyMode){
		LevelServer.Level level = LevelServer.Get(code);
		if(level == null){
			print("no level " + code);
			return;
		}
		addCode("ulevels", code);
		addCode("iplayedtheselevels", code);
		Menu.Isdialymode = dailyMode;
		Menu.lvldistance = int.Parse(level.data.Split('\n')[0]);
		levelToBuild = level.data;
		loadingscreen.SetActive(true);
		SceneManager.LoadScene("LEVEL_USERS");
	}

	public static void shareMyLevelCode(string code){
		Application.OpenURL("http://game-site.example/share.html?code=" + code);
	}

	void buildLevel(string data){
		string[] lines = data.Split('\n');
		for(int i = 1; i < lines.Length; i++){
			string[] v = lines[i].Split(';');
			GameObject piece = (GameObject)Instantiate(Resources.Load(v[0]),
				new Vector3(toFloat(v[1]), toFloat(v[2]), toFloat(v[3])), Quaternion.Euler(toFloat(v[4]), toFloat(v[5]), toFloat(v[6])));
			piece.name = v[0];
			piece.transform.SetParent(levelHolder);
		}
	}

	static void addCode(string key, string code){
		string saved = PlayerPrefs.GetString(key, string.Empty);
		if(System.Array.IndexOf(saved.Split('_'), code) < 0)
			PlayerPrefs.SetString(key, saved == string.Empty ? code : saved + "_" + code);
	}

	static string toText(float f){
		return f.ToString(CultureInfo.InvariantCulture);
	}

	static float toFloat(string s){
		return float.Parse(s, CultureInfo.InvariantCulture);
	}
}
