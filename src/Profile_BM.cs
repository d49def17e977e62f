/*
 * A page whose Open makes its GameObject active; nothing in it closes it.
 */
using UnityEngine;

public class Profile_BM : MonoBehaviour {

	public void Open(){
		gameObject.SetActive(true);
	}
}
