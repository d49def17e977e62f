using UnityEngine;

/// <summary>
/// Turns its object about y as the mouse is dragged, while enabled.
/// </summary>
public class ObjectOrbitRotator : MonoBehaviour {

	public float degreesPerPixel = 0.5f;
	private float lastX;

	void Update(){
		if(Input.GetMouseButtonDown(0)){
			lastX = Input.mousePosition.x;
		}else if(Input.GetMouseButton(0)){
			transform.Rotate(0, (lastX - Input.mousePosition.x) * degreesPerPixel, 0);
			lastX = Input.mousePosition.x;
		}
	}
}
