using UnityEngine;

/// <summary>
/// A checkpoint. The legacy bike starts at savepos while it is set (not zero); in the 2D levels
/// it sets GameController's savepoint, which makes a fail show the continue page.
/// </summary>
public class triggercheck : MonoBehaviour {

	public static Vector3 savepos = Vector3.zero;

	void OnTriggerEnter(Collider col){
		savepos = transform.position;
	}

	void OnTriggerEnter2D(Collider2D col){
		GameController.savepoint = transform.position;
	}
}
