using UnityEngine;

/// <summary>
/// Moves its object from where it starts to start + distance and back, while enabled.
/// </summary>
public class Loopmove : MonoBehaviour {

	public Vector3 distance = new Vector3(0, 5, 0);
	public float speed = 1f;
	private Vector3 startPos;
	private float t;

	void Start(){
		startPos = transform.position;
	}

	void Update(){
		t += Time.deltaTime * speed;
		transform.position = startPos + distance * Mathf.PingPong(t, 1f);
	}
}
