/*
 * Each key press shows the next water object, wrapping after the last, and hides all others.
 */
using UnityEngine;

public class ChangeWater : MonoBehaviour {

	public GameObject[] waters;
	private int currentIndex = 0;
	
	// Update is called once per frame
	void Update () {
		if(Input.anyKeyDown)
		{
			// With three waters, index 2 wraps back to 0.
			if (currentIndex < waters.Length - 1)
			{
				currentIndex++;
			}
			else
			{
				currentIndex = 0;
			}
			
			int i = 0;
			foreach(GameObject water in waters)
				waters[i++].SetActiveRecursively(false);
			
			// Runs after the loop hides every water, so the chosen one ends up visible.
			waters[currentIndex].SetActiveRecursively(true);
		}
	}
}
