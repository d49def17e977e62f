using UnityEngine;

/// <summary>
/// Prints the gap between two numbers at start.
/// </summary>
public class dummyClass : MonoBehaviour {

	// Use this for initialization
	void Start () {
		print(FindDifference(68,13));
	
	}
	
	public decimal FindDifference(int nr1, int nr2)
	{
		// Mathf.Abs returns an int here, which is widened to decimal; 68 and 13 give 55.
		return Mathf.Abs(nr1-nr2);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
