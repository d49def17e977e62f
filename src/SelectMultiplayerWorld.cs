/*
 * Panel for choosing a paid multiplayer world. It shows and hides itself and hands off to the
 * menu, world-selection and profile screens. On a world choice, it checks the coin balance against
 * an entry fee before setting the static multiplayer and world fields.
 */
using UnityEngine;
using UnityEngine.UI;
public class SelectMultiPlayerWorld : MonoBehaviour {

	public Menu_BikeMaster menuScriptRef;
	public SelectWorld_BM selectWorldRef;
	public Profile_BM _profileRef;
	public GameObject  [] objectsType1;
	public GameObject  [] objectsType2;
	public GameObject  [] objectsType3;
	public StorePage_BM StorePageRef;
	public Text FreeCashText;
	/// <summary>
	/// Assigned in Start, so it stays null until this panel has run Start once.
	/// </summary>
	public static SelectMultiPlayerWorld Instance;
	float val = 1000f;
	/// <summary>
	/// Entry fees indexed by worldNo minus 3.
	/// </summary>
	public static int[] PayToPlay = new int[3]{2000,5000,10000};
	// Use this for initialization
	void Start () 
	{ 
		Instance=this; 
		SetFreeCashProperties();
	}

	public void SetFreeCashProperties(){
	}
		
	void OnEnable() 
	{
		
	}
	
	void OnDisable() 
	{
		
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
	
	public void Open()
	{
		gameObject.SetActive(true);
	}

	public void OpenMenu(){
		Close ();
		menuScriptRef.Open(0f);
	}
	public void OpenWoldSelection(){
		Close ();
		selectWorldRef.Open ();
	}

	public void SelectWorld(int worldNo)
	{
		int currentCoin=StoreManager.GetCoins();
		// For example, worldNo 3 needs 2000 and worldNo 5 needs 10000; any worldNo outside 3 to 5
		// indexes past the array and throws.
		if(currentCoin<PayToPlay[worldNo-3])
		{
			Debug.LogError("Not enough coins , Open store"+ currentCoin);
			return;
		}	

		Menu_BikeMaster.IsMultiPlayer = true;
		// Coins are only compared here and never deducted.
		SelectWorld_BM.selectedWorld = worldNo;
	}

	public void GetFreeCash()
	{
	}

	public void ShowProfile()
	{
		_profileRef.Open ();
	}
}
