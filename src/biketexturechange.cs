/*
 * Swaps the textures of bike parts: each part's material name picks a texture file under
 * Resources. The bike number comes from Menu.countbike in Start and from Menu.bikenumber in
 * changebiketexture. The static isbikeclicked flag is the trigger shared by every part. Setting it
 * makes each instance's Update schedule False, which re-textures that part 0.75 seconds later and
 * clears the flag.
 */
using UnityEngine;

public class biketexturechange : MonoBehaviour {

	private string Texturetoload;
	/// <summary>
	/// Static, so one write is seen by every part; Start clears it, so it must be set after the
	/// parts have started.
	/// </summary>
	public static bool isbikeclicked;
	void Start () {
		isbikeclicked = false;
		string path=this.transform.GetComponent<Renderer>().material.name;
		string marker="(Instance)";
		Texturetoload=path.Substring(0,path.IndexOf(marker))+path.Substring(path.IndexOf(marker)+marker.Length);
		// Names must match exactly, suffix included; with Menu.countbike 3, a seat loads
		// "BIKES/BIKE3/Seat3", and a missing asset leaves mainTexture null.
		if(path=="seat (Instance)")
		{
			this.transform.GetComponent<Renderer>().material.mainTexture=Resources.Load("BIKES/BIKE"+Menu.countbike+"/Seat"+Menu.countbike)as Texture2D;
		}
		if(path=="fork (Instance)")
		{
			this.transform.GetComponent<Renderer>().material.mainTexture=Resources.Load("BIKES/BIKE"+Menu.countbike+"/Fork"+Menu.countbike)as Texture2D;
		}
		if(path=="seatbottom (Instance)")
		{
			this.transform.GetComponent<Renderer>().material.mainTexture=Resources.Load("BIKES/BIKE"+Menu.countbike+"/Seatbottom"+Menu.countbike)as Texture2D;
		}
		if(path=="engine (Instance)")
		{
			this.transform.GetComponent<Renderer>().material.mainTexture=Resources.Load("BIKES/BIKE"+Menu.countbike+"/Engine"+Menu.countbike)as Texture2D;
		}
		// Here the part name and the file name differ: this material loads the Silencer texture.
		if(path=="silencenprote (Instance)")
		{
			this.transform.GetComponent<Renderer>().material.mainTexture=Resources.Load("BIKES/BIKE"+Menu.countbike+"/Silencer"+Menu.countbike)as Texture2D;
		}
		if(path=="frontfork (Instance)")
		{
			this.transform.GetComponent<Renderer>().material.mainTexture=Resources.Load("BIKES/BIKE"+Menu.countbike+"/Frontfork"+Menu.countbike)as Texture2D;
		}
		if(path=="handl_rod (Instance)")
		{
			this.transform.GetComponent<Renderer>().material.mainTexture=Resources.Load("BIKES/BIKE"+Menu.countbike+"/Handle"+Menu.countbike)as Texture2D;
		}

	
	}
	
	// Update is called once per frame
	void Update () {
		if (isbikeclicked) {
			
			// Runs on every frame the flag stays set, so several calls can be pending on this
			// instance.
			Invoke("False",0.75f);
		}
	
	}
	/// <summary>
	/// Same mapping as Start, but the folder and file number come from Menu.bikenumber.
	/// </summary>
	public void changebiketexture()
	{
		string path=this.transform.GetComponent<Renderer>().material.name;
		string marker="(Instance)";
		Texturetoload=path.Substring(0,path.IndexOf(marker))+path.Substring(path.IndexOf(marker)+marker.Length);
		if(path=="seat (Instance)")
		{
			this.transform.GetComponent<Renderer>().material.mainTexture=Resources.Load("BIKES/BIKE"+Menu.bikenumber+"/Seat"+Menu.bikenumber)as Texture2D;
		}
		if(path=="fork (Instance)")
		{
			this.transform.GetComponent<Renderer>().material.mainTexture=Resources.Load("BIKES/BIKE"+Menu.bikenumber+"/Fork"+Menu.bikenumber)as Texture2D;
		}
		if(path=="seatbottom (Instance)")
		{
			this.transform.GetComponent<Renderer>().material.mainTexture=Resources.Load("BIKES/BIKE"+Menu.bikenumber+"/Seatbottom"+Menu.bikenumber)as Texture2D;
		}
		if(path=="engine (Instance)")
		{
			this.transform.GetComponent<Renderer>().material.mainTexture=Resources.Load("BIKES/BIKE"+Menu.bikenumber+"/Engine"+Menu.bikenumber)as Texture2D;
		}
		if(path=="silencenprote (Instance)")
		{
			this.transform.GetComponent<Renderer>().material.mainTexture=Resources.Load("BIKES/BIKE"+Menu.bikenumber+"/Silencer"+Menu.bikenumber)as Texture2D;
		}
		if(path=="frontfork (Instance)")
		{
			this.transform.GetComponent<Renderer>().material.mainTexture=Resources.Load("BIKES/BIKE"+Menu.bikenumber+"/Frontfork"+Menu.bikenumber)as Texture2D;
		}
		if(path=="handl_rod (Instance)")
		{
			this.transform.GetComponent<Renderer>().material.mainTexture=Resources.Load("BIKES/BIKE"+Menu.bikenumber+"/Handle"+Menu.bikenumber)as Texture2D;
		}

	}
	void False()
	{
		changebiketexture();
		isbikeclicked = false;
		// Cancels the other calls queued on this instance while the flag was set, so the texture
		// is loaded once.
		CancelInvoke ("False");

	}

}
