/*
 * Runs a single-instance in-app offer panel that starts hidden and is reached through the static
 * instance. Each Open shows one of two pop-ups, switching between the unlock-all and discount
 * versions on every call. It then slides the panel in from above and grows the close button in
 * after a 3-second delay. Close simply hides the whole panel.
 */
using UnityEngine;
using UnityEngine.UI;
using Parse;

public class LevelsInAppPage : MonoBehaviour
{

    public static LevelsInAppPage instance;
    public GameObject PopUp;
    public GameObject CloseBtn;

    public Text UnlockAllDesc;
    public Text DiscountDesc;
    public Text OriginalPrice;
    public Text DiscountPrice;

    public GameObject UnlockAllPop;
    public GameObject DiscountPop;


    public bool IsShowDiscountPop;


	void Awake () {
        instance = this;
        gameObject.SetActive(false);
    }
	

    public void Open()
    {
        gameObject.SetActive(true);
        UnlockAllPop.SetActive(false);
        DiscountPop.SetActive(false);

        // Alternates per call: with the flag false the unlock-all pop-up shows and the flag turns
        // true, so the next Open shows the discount pop-up and turns it false again.
        if (!IsShowDiscountPop)
        {
            UnlockAllPop.SetActive(true);
            IsShowDiscountPop = true;
        }
        else
        {
            DiscountPop.SetActive(true);
            IsShowDiscountPop = false;
        }


        // Reset first so MoveFrom always ends at the centre, even if a previous tween was cut
        // short by Close.
        PopUp.transform.localPosition = Vector3.zero;

        iTween.MoveFrom(PopUp, iTween.Hash("y", 1000, "time", 0.4f, "islocal", true, "easetype", iTween.EaseType.spring));

        // The close button stays at zero scale for 3 s, then springs up over 0.5 s.
        iTween.ScaleFrom(CloseBtn, iTween.Hash("x", 0, "y", 0, "time", 0.5, "delay", 3, "easetype", iTween.EaseType.spring));
    }


    public void Close()
    {

        gameObject.SetActive(false);
    }

    void OpenDiscountPop()
    {

        Open();
    }
}
