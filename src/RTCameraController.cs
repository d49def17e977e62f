using UnityEngine;

/// <summary>
/// The editor camera: dragging the mouse pans it.
/// </summary>
public class RTCameraController : MonoBehaviour {

	public float unitsPerPixel = 0.02f;
	private Vector3 lastMouse;

	void Update(){
		if(Input.GetMouseButtonDown(0)){
			lastMouse = Input.mousePosition;
		}else if(Input.GetMouseButton(0)){
			transform.position -= (Input.mousePosition - lastMouse) * unitsPerPixel;
			lastMouse = Input.mousePosition;
		}
	}
}
