/*
 * One second after Space or a Frontwheel-tagged trigger entry, each child of blastobj gets an
 * effect clone, removed after 1 second, and a light Rigidbody.
 */
using UnityEngine;
using System.Collections;

public class enablerigids : MonoBehaviour {
	public Transform blastobj;
	public Transform blasteffect;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Space))
		{
			StartCoroutine(waitforblast());
		}
	
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="Frontwheel")
		{
			StartCoroutine(waitforblast());
		}
	}
	IEnumerator waitforblast() {
		
		yield return new WaitForSeconds(1);
		{
			foreach (Transform child in blastobj)
			{
			GameObject spawneffect=Instantiate(blasteffect.gameObject,child.transform.position,child.transform.rotation)as GameObject;
			Destroy(spawneffect,1);
				child.gameObject.AddComponent<Rigidbody>();
				child.gameObject.GetComponent<Rigidbody>().mass=0.1f;
				child.gameObject.GetComponent<Rigidbody>().interpolation=RigidbodyInterpolation.Interpolate;
				// Each child needs a Collider, or this line fails.
				child.gameObject.GetComponent<Collider>().enabled=true;
				// The explosion is centred at world (0,0,-1) with radius 1000; the upwards
				// modifier 10000 tilts the push strongly upward.
				child.gameObject.GetComponent<Rigidbody>().AddExplosionForce(50,Vector3.back,1000,10000);
			}
		}
	}
}
