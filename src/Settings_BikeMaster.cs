/*
 * A settings panel whose Open call activates its own game object.
 */
using UnityEngine;

public class Settings_BikeMaster : MonoBehaviour {

	public void Open(){
		gameObject.SetActive(true);
	}
}
