using UnityEngine;

public class Cardrifting : MonoBehaviour {

   /// <summary>
   /// Movepoints and Timetodrift are set in the Inspector; Timetodrift defaults to 5.
   /// </summary>
   public GameObject[] Movepoints; 
   public float Timetodrift=5;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void Makecardrift(){
	}
}
