/*
 * Caches the main camera's GUILayer in Start; Update does no work.
 */
using UnityEngine;

public class camControlKran : MonoBehaviour {
	public float dragSpeed = 2;
	private Vector3 dragOrigin;
	private GUILayer gl;
	private Touch touch;
	public static bool canMoveCam;
	private bool cantMove;
	void Start ()
	{
		gl = Camera.main.GetComponent<GUILayer>();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
