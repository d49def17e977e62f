using System;
using UnityEngine;

/// <summary>
/// Third-person follow camera: a "Player1" pivot chases the "Player"-tagged object and the camera
/// orbits it.
/// </summary>
public class camfollow : MonoBehaviour {
    /// <summary>
    /// Static, so every instance and other scripts share height and angle.
    /// </summary>
    public static float height = 3.0f;

	// Config fields
	private Transform Player1;
	public static float angle = 180.0f;
	private float change;

	private float distance = 6.0f;

	public float heightDamping = 2.0f; 
	public float rotationDamping = 3.0f;

    // Use this for initialization
    void Start () {
        // Throws if no object named "Player1" exists at start.
        Player1 = GameObject.Find("Player1").transform;
    }
	
	// Update is called once per frame
	void Update ()
	{
	Vector3 relativePos = new Vector3(Player1.transform.position.x+change,Player1.transform.position.y+5,Player1.transform.position.z+8);
		// FindWithTag runs several times per frame; a missing "Player" throws here.
		Vector3 targetPos = new Vector3(GameObject.FindWithTag ("Player").transform.position.x, GameObject.FindWithTag ("Player").transform.position.y,GameObject.FindWithTag ("Player").transform.position.z);
		Player1.transform.position=Vector3.Lerp(Player1.transform.position,targetPos,5*Time.deltaTime);
		// The pivot takes the player's yaw and keeps its own pitch and roll.
		Player1.transform.eulerAngles=new Vector3(Player1.transform.eulerAngles.x,GameObject.FindWithTag ("Player").transform.eulerAngles.y,Player1.transform.eulerAngles.z);
		// Holding P or O changes the orbit angle by one degree each frame, so the speed depends on
		// frame rate.
		if (Input.GetKey (KeyCode.P)) {
			angle++;
		}
		
		if (Input.GetKey (KeyCode.O)) {
			angle--;
		}
		Cam ();
	}


	/// <summary>
	/// Keeps the camera distance units behind the pivot on the yaw, damping both yaw and height.
	/// </summary>
	void Cam(){
		if (!Player1) { return; }
		
		// Calculate the current rotation angles
		float wantedRotationAngle = Player1.eulerAngles.y - angle;
		
		float currentHeight = transform.position.y;
		float wantedHeight = Player1.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		
		
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = Player1.position;
		// With angle 180 the wanted yaw is the pivot's yaw minus 180, which puts the camera in
		// front of the pivot's forward.
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		transform.position = new Vector3 (transform.position.x, currentHeight, transform.position.z);
		
		// Always look at the target
		transform.LookAt (Player1);
		
		
	}
}
