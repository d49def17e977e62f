/*
 * Connects clicks on the Button on this GameObject to BuyClicked when the component starts.
 */
using UnityEngine;

public class YoutubeSubscribeHandler : MonoBehaviour
{
	public int RewardCoins;
	// Use this for initialization
	void Start ()
	{
		GetComponent<UnityEngine.UI.Button> ().onClick.AddListener (() => {
			
			this.BuyClicked ();
			
		});
	}
	
	public void BuyClicked(){
	}
}
