using UnityEngine;

/// <summary>
/// The rider's bike. Right and Left lean it, and every full turn of lean counts one flip into
/// score; Space boosts. When its head ("HeadCollision") hits something it crashes and reports
/// the fail to the scene's controller.
/// </summary>
public class Motorcycle_Controller : MonoBehaviour {

	public static int score = 0;
	public static bool crash = false;
	public float leanSpeed = 270f;
	private float leaned;

	void Start(){
		score = 0;
		crash = false;
		if(triggercheck.savepos != Vector3.zero)
			transform.position = triggercheck.savepos;
	}

	void Update(){
		if(crash)
			return;
		bool accel = Input.GetKey(KeyCode.UpArrow), brake = Input.GetKey(KeyCode.DownArrow);
		bool right = Input.GetKey(KeyCode.RightArrow), left = Input.GetKey(KeyCode.LeftArrow);
		// The LEVEL1 hints ask for accelerate, brake, right and left in turn.
		if((Leveltarget.count == 0 && accel) || (Leveltarget.count == 1 && brake) || (Leveltarget.count == 2 && right) || (Leveltarget.count == 3 && left))
			Leveltarget.count++;
		if(Input.GetKeyDown(KeyCode.Space))
			Leveltarget.isboost = true;

		float lean = ((left ? 1 : 0) - (right ? 1 : 0)) * leanSpeed * Time.deltaTime;
		transform.Rotate(0, 0, lean);
		leaned += lean;
		if(Mathf.Abs(leaned) >= 360f){
			score++;
			leaned = 0;
		}
	}

	void OnCollisionEnter2D(Collision2D col){
		if(col.otherCollider.name == "HeadCollision")
			Crash();
	}

	void OnCollisionEnter(Collision col){
		if(col.contacts[0].thisCollider.name == "HeadCollision")
			Crash();
	}

	void Crash(){
		if(crash)
			return;
		crash = true;
		print("bike crashed");
		if(GameController.Instance)
			GameController.NotifyLevelFail();
		else if(LevelEditorController.instance)
			LevelEditorController.NotifyLevelFail();
		else if(Leveltarget.Levelfailobj)
			Leveltarget.Levelfailobj.GetComponent<Levelfail>().enabled = true;
	}
}
