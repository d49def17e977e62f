/*
 * The 3D counterpart of the single-object track mover. On any 3D collision it tweens objectToMove
 * along axisToMove ("x", "y" or "z") to refObject's position on that axis over timeTravel seconds.
 */
using UnityEngine;

public class TrackFill2 : MonoBehaviour {

	public string axisToMove;
	public GameObject objectToMove;
	public GameObject refObject;
	public float timeTravel = 1f;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnCollisionEnter(Collision col){
		
		if(col.gameObject.name == "motorcycle mm"){
			
		}
		
		switch(axisToMove){
			
		case "x":
			// No easetype is passed, so iTween's default easing applies instead of the spring used
			// in the 2D version.
			iTween.MoveTo(objectToMove,iTween.Hash(axisToMove, refObject.transform.position.x,"time",timeTravel,"delay",0));
			break;
			
		case "y":
			iTween.MoveTo(objectToMove,iTween.Hash(axisToMove, refObject.transform.position.y,"time",timeTravel,"delay",0));
			break;
			
		case "z":
			iTween.MoveTo(objectToMove,iTween.Hash(axisToMove, refObject.transform.position.z,"time",timeTravel,"delay",0));
			break;
		}
	}
}
