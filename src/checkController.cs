/*
 * Clears the shared selected-object reference when this component starts.
 */
using UnityEngine;

public class checkController : MonoBehaviour {
	public static GameObject gameObjectSelected;
	
	void Start () {
	gameObjectSelected=null;
	}
}
