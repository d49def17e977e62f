/*
 * Registers BuyClicked as the click handler of the Button on this same object when Start runs, so
 * that Button must exist.
 */
using UnityEngine;

public class TwitterFollowHandler : MonoBehaviour
{
	public int RewardCoins;
    // Use this for initialization
    void Start()
    {
        gameObject.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => { BuyClicked(); });
    }

    public void BuyClicked()
    {
    }
}
