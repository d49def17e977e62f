/*
 * Each frame scrolls the texture diagonally, with both offsets equal to PingPong(time × speed,
 * 100) × 0.15, so the scroll reverses once the offset reaches 15. It also applies the inspector
 * alpha, keeping the color's RGB, and sets the tiling to waveScale.
 */
using UnityEngine;

[System.Serializable]
public class WaterMovement : MonoBehaviour {
	public float speed = 0.7f;
			
	public float alpha = 0.5f;
	
	public float waveScale = 3.0f;
	
	public virtual void  Update (){
		// Scrolling the texture
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2(Mathf.PingPong(Time.time * speed, 100.0f) * 0.15f, Mathf.PingPong(Time.time * speed, 100.0f)*0.15f);
		GetComponent<Renderer>().material.color= new Color (GetComponent<Renderer>().material.color.r,GetComponent<Renderer>().material.color.g,GetComponent<Renderer>().material.color.b ,alpha);
		GetComponent<Renderer>().material.mainTextureScale= new Vector2(waveScale, waveScale);
	}
	// Main function  
	public virtual void  Main (){
	}
}
