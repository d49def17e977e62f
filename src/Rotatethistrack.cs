/*
 * When an object tagged Rearwheel hits it, this object tweens its rotation; ten seconds after that
 * contact ends, it snaps back to its Start rotation.
 */
using UnityEngine;
using System.Collections;

public class Rotatethistrack : MonoBehaviour {
	public string axisname;
	public float rotationvalue;
	public float tweentime;
	Quaternion startrot;
	// Use this for initialization
	void Start () {
		startrot = this.transform.rotation;
	}

	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "Rearwheel") {
						iTween.RotateTo (gameObject, iTween.Hash (axisname, rotationvalue, "time", tweentime, "easeType", "easeInOutQuad"));
				}
	}

	void OnCollisionExit(Collision col){
		if (col.gameObject.tag == "Rearwheel") {
						// Each exit starts its own timer, so a reset can land during a later
						// contact's tween.
						StartCoroutine (waitforreset());
				}
	}
	IEnumerator waitforreset(){
		yield return new WaitForSeconds(10f);
		transform.rotation = startrot;
	}
}
