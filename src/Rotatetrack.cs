/*
 * Rotates and resets every child of parent together. A Rearwheel contact tweens each child, and
 * ten seconds after the wheel leaves, each child gets back the rotation it had at Start.
 */
using UnityEngine;
using System.Collections;

public class Rotatetrack : MonoBehaviour {
	public Transform parent;
	public string axisname;
	public float rotationvalue;
	public float tweentime;
	System.Collections.Generic.Dictionary<Transform, Quaternion> startrot = new System.Collections.Generic.Dictionary<Transform, Quaternion>();
	// Use this for initialization
	void Start () {
		// Each child's rotation is kept, for the reset to put back.
		foreach (Transform child in parent) {
			startrot[child] = child.rotation;
				}
	}
	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "Rearwheel") {
			foreach (Transform child in parent) {
				// axisname is used as the iTween hash key, so rotationvalue goes to whichever
				// rotation argument that string names.
				iTween.RotateTo (child.gameObject, iTween.Hash (axisname, rotationvalue, "time", tweentime,"easeType","easeInOutQuad"));
			}
		}
	}
	void OnCollisionExit(Collision col){
		if(col.gameObject.tag == "Rearwheel")
			StartCoroutine (waitforreset());
	}
	IEnumerator waitforreset(){
		yield return new WaitForSeconds(10f);
		foreach (Transform child in parent) {
			// Only children that were under parent at Start have stored keys; the dictionary
			// indexer throws KeyNotFoundException for any other child.
			child.rotation = startrot[child];
		}
	}
}
