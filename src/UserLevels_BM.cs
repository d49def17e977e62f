/*
 * Runs the user levels panel: Open shows the popup, plays staggered entrance tweens and, half a
 * second later, moves both scrollbars back to 0. The other methods close the panel and open the
 * menu, world selection, created levels or downloaded levels in its place.
 */
using UnityEngine;

public class UserLevels_BM : MonoBehaviour {
	public Menu_BikeMaster menuScriptRef;
	public SelectWorld_BM woldselectionRef;
    public GameObject[] objectsType1;
    public GameObject[] objectsType2;
    public GameObject[] objectsType3;
	public GameObject userLevelsPop,createPop1,createPop2,downloadPop;
	/// <summary>
	/// Offset in world units for the entrance slides: objectsType1 starts 1000 above, objectsType3
	/// 1000 below.
	/// </summary>
	float val=1000;
	public UnityEngine.UI.Scrollbar scroll,scroll2;
	public createlevelsscroll userCreatedLvlsScriptRef;
    void OnEnable()
    {
    }

    void SetScrolValToStart()
    {
        scroll.value = 0;
        scroll2.value = 0; 
    }


    public void Close()
	{
		userLevelsPop.SetActive (false);
	}
	
	public void Open()
	{
		userLevelsPop.SetActive (true);
		foreach(GameObject go in objectsType1)
		{
			iTween.Stop(go);
			iTween.MoveFrom(go,iTween.Hash("y",go.transform.position.y+val,"time", 1f,"delay",0f));
		}
        // The delay grows by 0.2 s per item, so objectsType2 items pop in at 0.3, 0.5, 0.7 s and
        // so on. j is then reset, so objectsType3 items slide in at 0, 0.3, 0.6 s.
        float j = .3f;
        foreach (GameObject goo in objectsType2) {
            iTween.Stop(goo);

            iTween.ScaleFrom(goo, iTween.Hash("Scale", Vector3.zero, "time", 0.5f, "delay", j));
            j = j + .2f;
        }

        j = 0;

        foreach (GameObject goo in objectsType3) {
            iTween.Stop(goo);
			iTween.MoveFrom(goo, iTween.Hash("y", goo.transform.position.y - val, "time", 0.5f,"delay",j));
            j = j + .3f;
        }
      
        Invoke("SetScrolValToStart",.5f);
		// Opening this panel sets single-player mode.
		Menu_BikeMaster.IsMultiPlayer = false;
	}
	
	public void OpenMenu()
	{
		Close ();
		menuScriptRef.Open(0f);
	}
	
	public void OpenWorldSelection()
	{
		Close ();
		woldselectionRef.Open ();
	}
	/// <summary>
	/// Hides the level board and clears the static flag that tracks whether it is open.
	/// </summary>
	public void closeuserlevelpop()
	{
		SliderControlVertical.mee.levelBoard.SetActive (false);
		SliderControlVertical.levelboardopened = false;
	}
	public void OpenCreatedLvlPop()
	{
		Close ();
		createPop1.SetActive (true);
		createlevelsscroll.mee.setCreatedItems ();
	}
	public void OpenDownloadedLevels()
	{
		Close ();
		downloadPop.SetActive (true);
		downloadlevelsscroll.mee.setDownloadedItems ();
	}
}
