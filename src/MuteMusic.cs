using UnityEngine;

/// <summary>
/// The pause menu's sound button: a tap toggles IsMute, which the level reads when it restores
/// the volume.
/// </summary>
public class MuteMusic : MonoBehaviour {

	public static bool IsMute = false;

	void Update(){
		if(Input.GetMouseButtonDown(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
			IsMute = !IsMute;
	}
}
