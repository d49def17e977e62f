/*
 * Builds one tile per saved level from the underscore-separated createulevels pref; mee is set in
 * Start, so callers need it started first.
 */
using UnityEngine;

public class createlevelsscroll : MonoBehaviour {

	public GameObject createbuttonsholder;
	GUITexture hitareaforbuttons;
	GameObject[] Tiles = new GameObject[20];
	int count;
	public float alphaa = 1;
	int newCount = 1;
	public Texture[] aaa;
	public static createlevelsscroll mee;
	void Start () {
		mee=this;
	}

	public void setCreatedItems()
	{
		print ("creating previous level box Items"+PlayerPrefs.GetString("createulevels"));
		string[] codes = PlayerPrefs.GetString ("createulevels").Split('_');
		foreach(string code in codes)
		{
		}
		for (int i = 0; i < codes.Length; i++) {
			// Entries of two characters or fewer are skipped but keep their index, so later tiles
			// leave a gap.
			if(codes[i].Length>2){
				// Tiles step 1/5.3 in x: index 2 sits at about 0.387.
				GameObject obj =  Instantiate(Resources.Load("Createlvlgroup"),new Vector3(0.01f+i/5.3f,0.01f,1),Quaternion.identity)as GameObject;
				obj.name = "tile" + (i + 1);
				obj.transform.parent=createbuttonsholder.transform;
							print(obj+"ffff"+codes [i]+"iteams" );
				obj.GetComponent<prevCreated>().levelName = codes[i];
			}
				}
		}

	
	// Update is called once per frame
	void Update () {
		
	}
	
	
}
