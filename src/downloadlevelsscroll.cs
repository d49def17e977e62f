using UnityEngine;

/// <summary>
/// Builds one tile per downloaded level from the saved "ulevels" string.
/// </summary>
public class downloadlevelsscroll : MonoBehaviour {

	public GameObject downloadbuttonsholder;
	GUITexture hitareaforbuttons;
	
	int count;
	public float alphaa = 1;
	int newCount = 1;
	public Texture[] aa;
	public static downloadlevelsscroll mee;
	void Start () {
		mee=this;

	}

	public void setDownloadedItems()
	{
		string[] codes = PlayerPrefs.GetString ("ulevels").Split('_');
		print ("user player pref=="+PlayerPrefs.GetString ("ulevels"));
		// Entries of two characters or fewer, such as the one entry of an empty pref, are skipped.
		for (int i = 0; i < codes.Length; i++) {
			if(codes[i].Length>2){
						// Uses the same 1/5.3 spacing as the created-levels row.
						GameObject obj =  Instantiate(Resources.Load("Downloadlevelsicon"),new Vector3(0.01f+i/5.3f,0.01f,1),Quaternion.identity)as GameObject;
						obj.name = "tile" + (i + 1);
						obj.transform.parent=downloadbuttonsholder.transform;
						obj.GetComponent<prevDonloaded>().levelName = codes[i];
			}
				}
		}

	
	// Update is called once per frame
	void Update () {
		
	}


}
