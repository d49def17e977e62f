/*
 * Rotates the object each frame by y and z degrees, in local space.
 */
using UnityEngine;

public class CarRevolveAnim : MonoBehaviour 
{

	public float z;
	public float y;
	void Update () 
	{
		transform.Rotate(new Vector3(0,y,z));
	}
}
