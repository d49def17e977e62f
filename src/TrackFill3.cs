/*
 * On a 2D trigger enter, tweens each object in objectToMove along axisToMove to the coordinate of
 * the refObject at the same index. Each tween starts 0.2 seconds after the previous one, so the
 * objects move in a staggered wave.
 */
using UnityEngine;

public class TrackFill3 : MonoBehaviour {

	public string axisToMove;
	public GameObject[] objectToMove;
	public GameObject[] refObject;
	public float timeTravel = 1f;
	public float distanceToMaintain = 5f;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.name == "coll_front_wheel"){
		}


		switch(axisToMove){
			
		case "x":

			// refObject must have at least as many entries as objectToMove, or indexing
			// refObject[i] throws.
			for(int i = 0; i < objectToMove.Length; i++)
			{
				// Each delay is i*0.2 seconds. For example, the third object (i = 2) starts 0.4
				// seconds after the first.
				iTween.MoveTo(objectToMove[i],iTween.Hash(axisToMove, refObject[i].transform.position.x,"time",timeTravel,"delay",i*0.2f));

			}
			break;
			
		case "y":

			for(int i = 0; i < objectToMove.Length; i++)
			{
				iTween.MoveTo(objectToMove[i],iTween.Hash(axisToMove, refObject[i].transform.position.y,"time",timeTravel,"delay",i*0.2f));
			}
			break;
			
		case "z":

			for(int i = 0; i < objectToMove.Length; i++)
			{
				iTween.MoveTo(objectToMove[i],iTween.Hash(axisToMove, refObject[i].transform.position.z,"time",timeTravel,"delay",i*0.2f));
		
            }
			break;
		}
	}
}
