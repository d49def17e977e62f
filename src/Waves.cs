/*
 * Each frame raises every vertex from its rest height by a sine of time and position plus a Perlin
 * noise term, then recalculates normals so lighting follows the new shape.
 */
using UnityEngine;

[System.Serializable]
public class Waves : MonoBehaviour {
	public float scale = 10.0f;
	public float speed = 1.0f;
	public float power = 0.3f;
	
	Mesh mesh;
	
	Vector3[] height;
	
	public virtual void  Awake (){
		mesh = ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh;
	}
	
	public virtual void  Update (){
		// The rest vertices are copied once on the first frame, and each frame starts from that
		// copy, so the offsets never build up.
		if (height == null)
		height = mesh.vertices;
		
		Vector3[] vertices = new Vector3[height.Length];
		for (int i=0;i<vertices.Length;i++) {
			
			Vector3 vertex = height[i];
			vertex.y += Mathf.Sin(Time.time * speed + height[i].x + height[i].y + height[i].z )* scale;
			vertex.y +=  (Mathf.PerlinNoise(height[i].x, height[i].y + Mathf.Sin(Time.time*0.1f))) *  power;
			vertices[i] = vertex;
		}
		mesh.vertices = vertices;
		mesh.RecalculateNormals();
	}
	 
	// Main function  
	public virtual void  Main (){
	}
}
