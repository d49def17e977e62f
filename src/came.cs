using UnityEngine;

/// <summary>
/// Logs when any collider enters its trigger.
/// </summary>
public class came : MonoBehaviour
{

	public Transform hero;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter (Collider hero)
	{
		print ("arj");
	}
}
