/*
 * Moves a linked object along one axis when a 2D trigger or a 2D collision reaches this object,
 * whichever collider it is. objectToMove is tweened with spring easing over timeTravel seconds to
 * refObject's coordinate on that axis, read at the moment of contact. axisToMove must be exactly
 * "x", "y" or "z" in lower case; any other value moves nothing.
 */
using UnityEngine;

public class TrackFill : MonoBehaviour {

	public string axisToMove;
	public GameObject objectToMove;
	public GameObject refObject;
	public float timeTravel = 1f;
	

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter2D(Collider2D col){

		if(col.gameObject.name == "coll_front_wheel" && gameObject.tag != "moveObj"){

		}

		switch(axisToMove){

		 case "x":
				// The axis string also serves as the iTween hash key, so only that one coordinate
				// is tweened and the other two stay where they are.
				iTween.MoveTo(objectToMove,iTween.Hash(axisToMove, refObject.transform.position.x,"time",timeTravel,"delay",0,"easetype", "spring"));
				break;

		 case "y":
				iTween.MoveTo(objectToMove,iTween.Hash(axisToMove, refObject.transform.position.y,"time",timeTravel,"delay",0,"easetype", "spring"));
				break;
				
		case "z":
				iTween.MoveTo(objectToMove,iTween.Hash(axisToMove, refObject.transform.position.z,"time",timeTravel,"delay",0,"easetype", "spring"));
				break;
		}
	}



	void OnCollisionEnter2D(Collision2D col){
		
		if(col.gameObject.name == "coll_front_wheel"){
			
		}
		

		// This mirrors the trigger handler, so a setup that raises both events starts the same
		// tween twice.
		switch(axisToMove){

		case "x":
			iTween.MoveTo(objectToMove,iTween.Hash(axisToMove, refObject.transform.position.x,"time",timeTravel,"delay",0,"easetype", "spring"));
			break;
			
		case "y":
			iTween.MoveTo(objectToMove,iTween.Hash(axisToMove, refObject.transform.position.y,"time",timeTravel,"delay",0,"easetype", "spring"));
			break;
			
		case "z":
			// In the z case the moved object is also renamed before it moves, so later lookups by
			// its old name will not find it.
			objectToMove.name = "aad";
			iTween.MoveTo(objectToMove,iTween.Hash(axisToMove, refObject.transform.position.z,"time",timeTravel,"delay",0,"easetype", "spring"));
			break;
		}
	}

	
	

}
