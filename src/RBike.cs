using UnityEngine;

/// <summary>
/// The editor's test bike.
/// </summary>
public class RBike : MonoBehaviour {

	public static RBike obj;

	void Awake(){
		obj = this;
	}

	public void ClearBikeSet(){
		Destroy(gameObject);
	}
}
