using UnityEngine;

/// <summary>
/// On a wheel: isair is set while the wheel touches nothing.
/// </summary>
public class wheelalignment : MonoBehaviour {

	public static bool isair = false;
	private int contacts;

	void OnCollisionEnter(Collision col){
		contacts++;
		isair = false;
	}

	void OnCollisionExit(Collision col){
		contacts--;
		isair = contacts <= 0;
	}
}
