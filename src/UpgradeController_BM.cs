using UnityEngine;

/// <summary>
/// Bike choice on the upgrade page. itemsLocksStatus holds 0 for an unlocked bike and 1 for a
/// locked one; only the first bike is open until more are unlocked.
/// </summary>
public class UpgradeController_BM : MonoBehaviour {

	[System.Serializable]
	public class BikeUpgrade {
		public int current_bikeMenu = 0;
	}

	public static int[] itemsLocksStatus;
	public static UpgradeController_BM mee;
	public BikeUpgrade bikeUpgradeRef = new BikeUpgrade();
	public GameObject[] bikes;
	public GameObject prevBtn, nextBtn;

	void Awake(){
		mee = this;
		int[] firstOpen = new int[bikes.Length];
		for(int i = 1; i < firstOpen.Length; i++)
			firstOpen[i] = 1;
		itemsLocksStatus = PlayerPrefManager.getIntArrayVal(PlayerPrefManager.bikesUnlocked, firstOpen);
	}

	public void unlockAll_bikeyes(){
		for(int i = 0; i < itemsLocksStatus.Length; i++)
			itemsLocksStatus[i] = 0;
		PlayerPrefManager.setIntArrayVal(PlayerPrefManager.bikesUnlocked, itemsLocksStatus);
	}

	/// <summary>
	/// Shows bike i and hides the others.
	/// </summary>
	public void chooseItem(int i){
		bikeUpgradeRef.current_bikeMenu = i;
		for(int j = 0; j < bikes.Length; j++)
			bikes[j].SetActive(j == i);
	}

	public void nextItem(){
		chooseItem(bikeUpgradeRef.current_bikeMenu + 1);
		CheckPNBtnsStatus();
	}

	public void prevItem(){
		chooseItem(bikeUpgradeRef.current_bikeMenu - 1);
		CheckPNBtnsStatus();
	}

	/// <summary>
	/// Hides prev on the first bike and next on the last.
	/// </summary>
	public void CheckPNBtnsStatus(){
		prevBtn.SetActive(bikeUpgradeRef.current_bikeMenu > 0);
		nextBtn.SetActive(bikeUpgradeRef.current_bikeMenu < bikes.Length - 1);
	}

	public bool isItemLocked(){
		return itemsLocksStatus[bikeUpgradeRef.current_bikeMenu] != 0;
	}
}
