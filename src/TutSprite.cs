using UnityEngine;

public class TutSprite : MonoBehaviour {

	// Use this for initialization
	public Sprite[] tutImages;
	public void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
