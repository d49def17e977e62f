using UnityEngine;

/// <summary>
/// The level's intro. It ends after introTime seconds, or at a tap; then the level timer runs.
/// </summary>
public class Introcam : MonoBehaviour {

	public static bool isskiped = false;
	public static bool nowstart = false;
	public float introTime = 3f;

	void Start(){
		isskiped = false;
		nowstart = false;
		Invoke("EndIntro", introTime);
	}

	void Update(){
		if(!isskiped && Input.GetMouseButtonDown(0))
			EndIntro();
	}

	void EndIntro(){
		if(isskiped)
			return;
		isskiped = true;
		nowstart = true;
		Leveltarget.ResetTimer();
	}
}
