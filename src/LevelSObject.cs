using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One level tile. An open tile selects its level and opens the upgrade page; a locked one
/// (isLock 1) does nothing.
/// </summary>
public class LevelSObject : MonoBehaviour {

	public int isLock = 0;
	public Text lvlNumber;
	public GameObject lockImg;

	void Start(){
		GetComponent<Button>().onClick.AddListener(SelectLevel);
		UpdateSprite();
	}

	public void UpdateSprite(){
		GetComponent<Image>().sprite = LevelButtonsCreator_BM.mee._sprits[int.Parse(lvlNumber.text) - 1];
		lockImg.SetActive(isLock == 1);
	}

	public void SelectLevel(){
		if(isLock == 1)
			return;
		LevelSelection_BikeMaster.SelectedLevel = int.Parse(lvlNumber.text);
		LevelSelection_BikeMaster.mee.gameObject.SetActive(false);
		UpgradePage_BikeMaster.instance.Open();
	}
}
