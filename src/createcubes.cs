/*
 * Every 5 seconds, after a first 1-second wait, returns the body to its start and stops it.
 */
using UnityEngine;

public class createcubes : MonoBehaviour {
	private Vector3 startpos;
	// Use this for initialization
	void Start () {
		startpos=transform.position;
		InvokeRepeating("create",1,5 );
	}
	
	void create()
	{
		transform.position=startpos;
		GetComponent<Rigidbody>().velocity=Vector3.zero;
	}

}
