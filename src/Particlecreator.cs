/*
 * After any collision and a Timet-second delay, spawns the effect prefab at every direct child,
 * and each copy is destroyed after Destroytime seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Particlecreator : MonoBehaviour {
	public GameObject effect;
	public float Timet;
	public float Destroytime;
	// Use this for initialization
	void Start () {
		
	}
	void OnCollisionEnter(){
		// Every collision starts its own coroutine, so repeated hits give repeated rounds of
		// blasts.
		StartCoroutine (waitforblast ());
	}
	IEnumerator waitforblast() {
		yield return new WaitForSeconds (Timet);
		foreach (Transform child in this.transform) {
			GameObject blast = Instantiate (effect, child.transform.position, child.transform.rotation) as GameObject;
			Destroy (blast, Destroytime);
		}
	}
}
