/*
 * Destroys its GameObject destroyTime seconds after Start; the constructor gives a 5-second
 * default.
 */
using System;
using UnityEngine;

[Serializable]
public class destroyThisTimed : MonoBehaviour
{
	public float destroyTime;
	
	public destroyThisTimed ()
	{
		this.destroyTime = 5f;
	}
	
	public virtual void Start ()
	{
		UnityEngine.Object.Destroy (this.gameObject, this.destroyTime);
	}
	
	public virtual void Update ()
	{
	}
	
	public virtual void Main ()
	{
	}
}
