/*
 * Drops the parent when a wheel collider hits this 2D body: after secsToWait it gets a Rigidbody,
 * a spin about its y axis and a force with a random downward part.
 */
using UnityEngine;
using System.Collections;

public class fallingCube : MonoBehaviour{

public float secsToWait = 0.4f;
	private float randomForce;
	public Vector3 forceVals;

	// Use this for initialization
	void Start () {
	
	}

	void OnCollisionEnter2D(Collision2D cols)
	{

		if (cols.gameObject.name == "coll_front_wheel") {
						StartCoroutine ("delaytoFall");
				} else if (cols.gameObject.name == "coll_rear_wheel") {

						StartCoroutine ("delaytoFall");
				}
	}

	IEnumerator delaytoFall() {

				yield return new WaitForSeconds(secsToWait);
				// The parent gets one Rigidbody, on the first hit.
				if (transform.parent.gameObject.GetComponent<Rigidbody>() == null) 
					{
						transform.parent.gameObject.AddComponent<Rigidbody> ();
					}
					// Drawn between -200 and -600 so each fall differs; every further hit pushes
					// again.
					randomForce=Random.Range(-200,-600);
					transform.parent.gameObject.GetComponent<Rigidbody>().AddRelativeTorque(0, 10, 0);
				transform.parent.gameObject.GetComponent<Rigidbody>().AddForce(forceVals.x,randomForce,forceVals.z);
	}

	}
