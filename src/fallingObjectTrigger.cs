/*
 * When a wheel hits this body, every child of objtoFall gets a Rigidbody 0.4 seconds later, then a
 * spin and a force whose downward part is random.
 */
using UnityEngine;
using System.Collections;

public class fallingObjectTrigger : MonoBehaviour {
	public GameObject objtoFall;
    private float randomForce;
	public Vector3 forceVals;

	void Start () {
	
	}
	void OnCollisionEnter(Collision cols)
	{		
				if (cols.gameObject.name == "front wheel") {
						// Each wheel contact starts its own delayed pass over the children.
						StartCoroutine ("delaytoFall");
				} else if (cols.gameObject.name == "rear wheel") {
						
						StartCoroutine ("delaytoFall");
				}
	}



	IEnumerator delaytoFall() {
		yield return new WaitForSeconds(0.4f);
		fun ();
	}

	void fun()
	{
				foreach (Transform child in objtoFall.transform)
				{

					child.gameObject.AddComponent<Rigidbody>();
						randomForce=Random.Range(-200,-600);
				child.GetComponent<Rigidbody>().AddRelativeTorque(0, 10, 0);
				child.GetComponent<Rigidbody>().AddForce(forceVals.x,randomForce,forceVals.z);
				}
	}
}
