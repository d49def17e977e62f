/*
 * Moves and turns the parent toward a target for a time window after contact. Each collision or 2D
 * trigger entry restarts delaytoRotate, which turns canRotate on after delay seconds and off
 * delay+3 seconds later, and Update eases the parent while it is on.
 */
using UnityEngine;
using System.Collections;

public class circleComponent1 : MonoBehaviour {
	float speed = 0.6f;
	public Transform targetObj;
	public float duration = 1.0f;
	bool canRotate;
	public float delay;
	private Vector3 tempRot;
	float t=0;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	if(canRotate)
		{
			if(targetObj)
			{

			// With tag moveObj the parent follows targetObj itself; otherwise it follows
			// targetObj's parent.
			if(gameObject.tag=="moveObj")
			{
				// Eases by duration*deltaTime of the remaining gap each frame, about 1.7% at
				// duration 1 and 60 fps, so it slows near the target.
				transform.parent.transform.position=Vector3.Lerp(transform.parent.transform.position,targetObj.transform.position, duration* Time.deltaTime);
			transform.parent.transform.rotation=Quaternion.Slerp(transform.parent.transform.rotation,targetObj.transform.rotation, duration* Time.deltaTime);
			}
			else
			{
				transform.parent.transform.position=Vector3.Lerp(transform.parent.transform.position,targetObj.parent.transform.position, duration*Time.deltaTime);
				transform.parent.transform.rotation=Quaternion.Slerp(transform.parent.transform.rotation,targetObj.parent.transform.rotation, duration*Time.deltaTime);
			}

				}
			

			}
	}
	void rotate()
	  {
			        transform.position=Vector3.Lerp(transform.position,targetObj.position, Time.deltaTime*speed);
			        transform.rotation=Quaternion.Slerp(transform.rotation,targetObj.rotation, Time.deltaTime*speed);

	  }
	void OnCollisionEnter(Collision col){
		if (col.gameObject.name == "front wheel") {
		}
		// Any collision starts the timer, not only one from the front wheel; a repeated hit
		// restarts it.
		StopCoroutine("delaytoRotate");
		StartCoroutine("delaytoRotate");
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name == "coll_front_wheel")
		{
			
		}
		else if (col.gameObject.name == "coll_rear_wheel")
		{
		}
		// Restarts whatever collider name matched, like the 3D collision handler.
		StopCoroutine("delaytoRotate");
		StartCoroutine("delaytoRotate");
	}

	IEnumerator delaytoRotate(){

				yield return new WaitForSeconds (delay);
				canRotate = true;
				yield return new WaitForSeconds (delay+3);
				canRotate = false;
	}



}
