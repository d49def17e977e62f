/*
 * Adds up frame time and, once the total passes delay, activates activateThis and its children on
 * every later frame.
 */
using System;
using UnityEngine;

[Serializable]
public class activateWithDelay : MonoBehaviour
{
    public GameObject activateThis;
    public float delay = 2f;
    private float delayTime;

    public virtual void Update()
    {
        delayTime += Time.deltaTime;
        if (delayTime > delay)
        {
			activateThis.SetActiveRecursively(true);
		
        }
    }

    public virtual void Main()
    {
    }
}
