/*
 * Moves the camera each physics step toward one of two fixed world points, chosen by
 * wheelalignment.isair, then toward an offset from the player, and turns it to face the player.
 */
using UnityEngine;

public class camera : MonoBehaviour {
    
    public Transform player;
    public Vector3 relCameraPos;
	public float smooth = 3f;		// a public variable to adjust smoothing of camera motion

    float relCameraPosMag;
	Vector3 relcampos =new Vector3(1327f,23f,75f);
	Vector3 notInAirPos=new Vector3(1304f,23f,30f);
	Vector3 newPos;
	bool camview;
	void Awake()
	{
	}
   
	
	void FixedUpdate()
    {
		camview=wheelalignment.isair;
		if(camview)
		{
			transform.position = Vector3.Lerp (transform.position, relcampos, Time.deltaTime*0.5f);
		}
		else
		{
			transform.position = Vector3.Lerp (transform.position, notInAirPos, Time.deltaTime*0.5f);
		}
		
		Vector3 baseTempPosition = player.position + relCameraPos;
		Vector3 noCollisionOffset = player.position + Vector3.up * relCameraPosMag;
		Vector3[] checkPts = new Vector3[5];
		checkPts[0] = baseTempPosition;
		checkPts[1] = Vector3.Lerp(baseTempPosition, noCollisionOffset, .5f);
		checkPts[2] = Vector3.Lerp(baseTempPosition, noCollisionOffset, .75f);
		checkPts[3] = Vector3.Lerp(baseTempPosition, noCollisionOffset, 1f);
		checkPts[4] = noCollisionOffset;
		// ViewingPosCheck accepts every point, so the loop stops at checkPts[0] and newPos is
		// always player.position + relCameraPos.
		for (int i = 0; i < checkPts.Length; i++) {
			if (ViewingPosCheck(checkPts[i])) {
				break;
				}
			}
        // Two lerps run per step: at smooth 3 and a 0.02 s step this one closes 6% of the gap to
        // newPos, the earlier one 1% toward the fixed point.
        transform.position = Vector3.Lerp(transform.position, newPos, smooth * Time.deltaTime);
		SmoothLookAt();
		}

    bool ViewingPosCheck(Vector3 checkPos) {
        newPos = checkPos;
		return true;
		}

    
    void SmoothLookAt() {
		Vector3 relative = player.position - transform.position;
		Quaternion rot = Quaternion.LookRotation( relative, Vector3.up);
        transform.rotation = Quaternion.Lerp(transform.rotation, rot, smooth * Time.deltaTime);
    }

    void OnGUI() {
        if (GUI.Button(new Rect(100, 100, 50, 50), "Lerp")) {
        }
    }
	
}
