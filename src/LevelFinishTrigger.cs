/*
 * Detects the bike reaching the finish and reports level completion, sending editor levels and
 * normal levels to different controllers.
 */
using UnityEngine;

public class LevelFinishTrigger : MonoBehaviour {
    public bool isEditor = false;
	// Use this for initialization
	void Start () {
	}
	
	void OnTriggerEnter2D(Collider2D colInfo){
		if (isEditor) {
			// The bike is matched by its GameObject name, not by a component.
			if (colInfo.name == "BikeCollisionBody") {
				if (!LevelEditorController.isLevelCompleted) {
					// While tutorial help is on, reaching the finish moves to the next help step
					// instead of completing the level.
					if (Tutorialhelp.Obj && Tutorialhelp.HelpMode) {
						Tutorialhelp.Helpcount++;
						Tutorialhelp.Obj.Nexthelp ();
					} else {
						LevelEditorController.NotifyLevelComplete (transform.position);
					}
				}

			}   
		} else {

			// The Opponent tag check keeps a rival bike with the same name from finishing the
			// level for the player.
			if (colInfo.name == "BikeCollisionBody" && colInfo.tag != "Opponent" && !GameController.isLevelCompleted) {
				GameController.NotifyLevelComplete (this.transform.position);
			}
		}
	}
}
