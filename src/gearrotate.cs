/*
 * Spins the object each frame by speed degrees about every enabled axis, so the rate follows the
 * frame rate.
 */
using UnityEngine;

public class gearrotate : MonoBehaviour {
	public bool dirX;
	public bool dirY;
	public bool dirZ;
	public float speed;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (dirZ) {
						transform.Rotate (0, 0, speed);
				}
		if (dirY) {
			transform.Rotate (0, speed, 0);
				}
		if (dirX) {
			transform.Rotate (speed, 0, 0);
				}
	
	}

	/// <summary>
	/// A Player-tagged object leaving contact is unparented.
	/// </summary>
	void OnCollisionExit(Collision col)
	{
		if (col.gameObject.tag == "Player") {
			col.gameObject.transform.parent=null;
				}
	}
}
