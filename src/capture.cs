/*
 * Captures a screen strip into PNG bytes kept in the static Photosarray, through the Capturedata1
 * coroutine; Resetcapture empties the slots and restarts the count.
 */
using System.Collections;
using UnityEngine;


public class capture : MonoBehaviour
{



public void Resetcapture()
{
	for(int i=0;i<Photosarray.Length;i++)
	{
		Photosarray[i]=null;
	}
	Count=0;
}

	string Path1;
	public Texture2D[] tex= new Texture2D[10];
	public GUITexture[] Photo;
	static int Count = 0;
	public static byte[][] Photosarray=new byte[10][];
	public static capture Mee;


void Start () {
	Mee=this;

}

void Update () {
}


public IEnumerator Capturedata1(bool Snap = false )
{	
	// Count rises before use, so only slots 1 and 2 are filled until Resetcapture.
	if(Count<2){
	Count++;
	print("Count"+Count);
			if(tex[Count]) Destroy(tex[Count]);
			tex[Count] = new Texture2D(Mathf.CeilToInt((Screen.width/1.75f)),Mathf.CeilToInt(Screen.height),TextureFormat.RGB24, false);
			// Reads pixels after the frame is rendered.
			yield return new WaitForEndOfFrame();
		tex[Count].ReadPixels(new Rect(Screen.width/4, 0, Screen.width/1.75f, Screen.height), 0, 0);
			tex[Count].Apply();
		Photosarray[Count]=tex[Count].EncodeToPNG();
		if (Snap) {
		}
	}
}


}
