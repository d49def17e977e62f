/*
 * The first contact from a layer 8 object enables the parent's Loopmove; isactivate then stays
 * true, so it happens once.
 */
using UnityEngine;

public class enabellift : MonoBehaviour {
	bool isactivate;
	// Use this for initialization
	void Start () {
	
	}
	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.layer == 8 && !isactivate) {
						isactivate = true;
						transform.parent.GetComponent<Loopmove>().enabled=true;
				}
	}

	void OnCollisionStay(Collision col)
	{
		if (col.gameObject.layer == 8) {
						isactivate = true;
				}
	}

	void OnCollisionExit(Collision col)
	{

	}

}
