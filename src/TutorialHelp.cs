/*
 * Drives a step-by-step editor tutorial. When HelpMode is on, Start uses timed Invokes to lock the
 * editor buttons and list scrolling and to show the first help image. Other code then sets the
 * static Helpcount and calls Nexthelp, which picks an image number and an arrow position, often
 * showing them 0.5 seconds later through CallAfterDlay. ShowHelp swaps in the sprite, places the
 * arrow and rotates it according to a direction code. Obj exposes the live instance statically.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorialhelp : MonoBehaviour {
   
	public static bool HelpMode = true;
	public GameObject Objlistpar;
	public GameObject Themeslistpar;
	public GameObject Inventorybtn;
	public GameObject Themebtn;
	public GameObject Scorebar;
	public GameObject Inventorylist;
	public GameObject Snapbtn;
	public GameObject Themesbtn;
	public GameObject Endpointbtn;
	public GameObject Startpointbtn;
	public GameObject Testlevelbtn;
	public InventoryList _Inventlist;
	public MainView _mainview;

	public static int Helpcount;
	public static Tutorialhelp Obj;
	public GameObject Help_images;
	public GameObject HelpHolder;
	public GameObject Arrow;
	public GameObject okBtn;
	
	public static int HelpNum = 0;
	public static int Xpos = 0;
	public static int Ypos = 0;
	public string Allimages = "***********imgs****";
	// Use this for initialization
	void Awake () {
		// The help panel is hidden in Awake, so it is already off before any Start code or delayed
		// call shows it.
		HelpHolder.SetActive(false);
		Obj = this;
		if (HelpMode) 
		{
			Helpcount = 0;

		}

    }
	void Start () 
	{
		if (HelpMode) 
		{

			Help_images.SetActive(false);
			// The scroll lock comes a second after the button changes, which both run at one
			// second.
			Invoke ("Disablescrollbar",2);
			//disable object list scroll
			Invoke ("Disableallbtns",1);
			Invoke ("Checknow",1);
		}

	}
	/// <summary>
	/// Helpcount is not changed here; the caller must set it first. Values outside 1 to 8 do
	/// nothing.
	/// </summary>
	public void Nexthelp()
	{
		Debug.Log("help count "+Helpcount);
		switch (Helpcount) {
		case 1:
			HelpHolder.SetActive(false);
			break;
			
		case 2:
			HelpHolder.SetActive(false);
			HelpNum = 2;
			Xpos = -401; 
			Ypos = 119;
			Invoke("CallAfterDlay", 0.5f);
			break;
			
		case 3:
			// Unlike the delayed steps, this one shows at once with direction 4, so the arrow
			// stays hidden and position 0,0 is passed in place of Xpos and Ypos.
			HelpNum = 2;
			Xpos = -383; 
			Ypos = 107;
			ShowHelp(HelpNum, 0f, 0f, 4);
			
			break;
			
		case 4:
			// Steps 4 and 5 leave Xpos and Ypos untouched, so they reuse the previous step's
			// position. After step 3 that is (-383, 107).
			HelpNum = 3;
			Invoke("CallAfterDlay",0.5f);
			
			break;
		case 5:
			HelpNum = 4;
			Invoke("CallAfterDlay",0.5f);
			break;
		case 6:
			HelpNum = 5;
			Xpos = 0; 
			Ypos = 0;
			Invoke("CallAfterDlay",0.5f);
			break;
		case 7:
			HelpNum = 6;
			HelpHolder.SetActive(false);
			break;

		case 8:
			HelpNum = 7;
			Invoke("CallAfterDlay", 0.5f);
			// The OK button appears at once, while the step 7 image follows half a second later.
			okBtn.SetActive(true);
			break;
	
		}
	}

	/// <summary>
	/// Invoke cannot pass arguments, so the delayed step reads the static HelpNum, Xpos and Ypos.
	/// Direction 5 has no case in the switch, so it hides the arrow and moves the image itself.
	/// </summary>
	void CallAfterDlay()
	{
		ShowHelp(HelpNum,Xpos, Ypos ,5);
	}
	public void gotoEditor()
	{
		// The static start page is set before the scene loads so that the menu can read it.
		AllMenuController_BikeMaster.startwithPage=2;
		loading.LoadTheLevel("2StuntmasterMenu");
	}
	/// <summary>
	/// The HelpNum parameter shadows the static field of the same name. The image index is
	/// one-based: HelpNum 1 selects tutImages[0], and 0 would throw.
	/// </summary>
	public void ShowHelp(int HelpNum, float xpos = 0f, float ypos = 0f, int direction = 4)
	{
		HelpHolder.SetActive(true);
		Help_images.GetComponent<Image>().sprite = (Help_images.GetComponent<TutSprite>().tutImages[HelpNum - 1]);
		Help_images.SetActive(true);
		// The arrow is placed at the given position every time but stays hidden unless a direction
		// from 0 to 3 turns it back on.
		Arrow.transform.localPosition = new Vector3(xpos, ypos, 0);
		Arrow.SetActive(false);

		if (direction == 5) 
		{
			Help_images.transform.localPosition = new Vector3(xpos, ypos, 0);
		}
		// The direction codes map to Z rotations: 0 is 180 degrees, 1 is 90, 2 is 0, and 3 is 270.
		switch(direction)
		{
		case 0:
			Arrow.transform.localEulerAngles = new Vector3(0,0,180);
			Arrow.SetActive(true);
			break;
			
		case 1:
			Arrow.transform.localEulerAngles = new Vector3(0,0,90);
			Arrow.SetActive(true);
			break;
			
		case 2:
			Arrow.transform.localEulerAngles = new Vector3(0,0,0);
			Arrow.SetActive(true);
			break;
			
		case 3:
			Arrow.transform.localEulerAngles = new Vector3(0,0,270);
			Arrow.SetActive(true);
			break;

		case 4:
			Arrow.SetActive(false);
			break;
		}
	}



	/// <summary>
	/// Disabling the Button components, not their GameObjects, leaves the controls visible but
	/// unresponsive.
	/// </summary>
	public void Disableallbtns(){
		Inventorybtn.GetComponent<Button>().enabled = false;
		Snapbtn.GetComponent<Button>().enabled = false;
		Themebtn.GetComponent<Button>().enabled = false;
		Endpointbtn.GetComponent<Button>().enabled = false;
		Testlevelbtn.GetComponent<Button>().enabled = false;
		
		foreach (Transform child in Objlistpar.transform) 
		{
			// Only children named exactly "InventoryObj" are affected.
			if (child.name == "InventoryObj")
			{
				child.GetComponent<Button>().enabled = false;
			}
		}
		// The first help image is shown at (-579, 72) with direction 0, so the arrow is turned 180
		// degrees.
		ShowHelp(1 ,-579, 72 , 0);
	}
	/// <summary>
	/// Inventory items are enabled and every other child is disabled, so each child of Objlistpar
	/// needs a Button component or GetComponent returns null and the call throws.
	/// </summary>
	void Checknow(){
		foreach (Transform child in Objlistpar.transform) 
		{
			
			if (child.name == "InventoryObj")
			{
				child.GetComponent<Button>().enabled = true;
				
			}
			else
			{
				child.GetComponent<Button>().enabled = false;
			}
		}
		
	}
	
	void Disablescrollbar(){
		// Only the ScrollRect component is turned off, so the list stays visible but cannot
		// scroll.
		Inventorylist.GetComponent<ScrollRect>().enabled = false;
	}

	public void Disableobjbutton(){
		foreach (Transform child in Objlistpar.transform) 
		{
			if (child.name == "InventoryObj")
			{
				child.GetComponent<Button>().enabled = false;
			}
		}
		Inventorybtn.GetComponent<Button>().enabled = false;
	}

	public void Enableendpoint()
	{
		Endpointbtn.GetComponent<Button>().enabled = true;
	}

	public void HideRTController()
	{
		// This only re-enables the end point button.
		Enableendpoint();
	}

	public void DisbleStartPoint(){
		Startpointbtn.GetComponent<Button>().enabled = false;

	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
