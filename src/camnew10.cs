using UnityEngine;

/// <summary>
/// Picks a non-kinematic rigidbody with a click and drags it along the mouse ray at its picked
/// distance.
/// </summary>
public class camnew10 : MonoBehaviour {
	private GameObject selectedObject;
	private Camera mainCamera;
	private RaycastHit hit;
	private Ray ray;
	public bool KeepXDistance = true;
	public bool KeepYDistance = true;
	public bool KeepZDistance = true;
	private float fixedDist;
	public bool NeedMouseOver;

	void Start () {
		mainCamera = FindCamera();
	}
	
	// Update is called once per frame
	void Update ()
	{
		ray = mainCamera.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown(0))
		{
			// Clicks on nothing within 100 units, or on a kinematic or body-less hit, keep the
			// previous selection.
			if (!Physics.Raycast(ray, out hit, 100)) return;
			if (!hit.rigidbody || hit.rigidbody.isKinematic) return;
			
			selectedObject = hit.rigidbody.gameObject;
			// The distance to the object's pivot is stored, so dragging keeps that distance from
			// the camera.
			fixedDist = Vector3.Distance(mainCamera.transform.position,hit.transform.position);
		}
		// Dragging happens while "Drag Button" is held, and with NeedMouseOver only while the
		// cursor stays over the selected body; that axis must exist in the Input settings.
		if (NeedMouseOver)
		{
			if (!Physics.Raycast(ray, out hit, 100)) return;
			if (!hit.rigidbody || hit.rigidbody.isKinematic) return;
			
			if (hit.rigidbody.gameObject == selectedObject && Input.GetButton("Drag Button"))
				if (selectedObject != null)
					DragObject(selectedObject);
		}
		else if (selectedObject != null && Input.GetButton("Drag Button"))
			DragObject(selectedObject);
	}
	
	void DragObject(GameObject go)
	{
		mainCamera = FindCamera();
		ray = mainCamera.ScreenPointToRay(Input.mousePosition);
		Vector3 v3 = ray.GetPoint(fixedDist);
		// A cleared Keep flag pins that axis to the object's current position.
		if (!KeepZDistance)
		{
			v3.z = go.transform.position.z;
		}
		if (!KeepYDistance)
		{
			v3.y = go.transform.position.y;
		}
		if (!KeepXDistance)
		{
			v3.x = go.transform.position.x;
		}
		go.transform.position = v3;
	}
	
	Camera FindCamera()
	{
		return Camera.main;
	}
}
