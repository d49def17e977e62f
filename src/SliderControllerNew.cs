using UnityEngine;

/// <summary>
/// Drags Slider along x with the mouse, between maxLeft and 0, once isReady is set.
/// </summary>
public class SliderControllerNew : MonoBehaviour {

	public float maxLeft;
	public bool isReady;
	public GameObject Slider;
	public float unitsPerPixel = 0.05f;
	private float lastX;

	void Update(){
		if(!isReady)
			return;
		if(Input.GetMouseButtonDown(0)){
			lastX = Input.mousePosition.x;
		}else if(Input.GetMouseButton(0)){
			Vector3 pos = Slider.transform.position;
			pos.x = Mathf.Clamp(pos.x + (Input.mousePosition.x - lastX) * unitsPerPixel, maxLeft, 0);
			Slider.transform.position = pos;
			lastX = Input.mousePosition.x;
		}
	}
}
