/*
 * Appends "a_" and the parent's name, except under NewLevelComplete, then passes the name to
 * GUIItils.FindAndFit.
 */
using UnityEngine;

public class fittext : MonoBehaviour {

	GUITexture fitted;

	void Start () {
		if(transform .parent != null && transform .parent.name != "NewLevelComplete") 
			name = name + "a_" + transform .parent.name;
		fitted = GUIItils.FindAndFit (name);
		if(name == "Home")
		{
		}
	}


}
