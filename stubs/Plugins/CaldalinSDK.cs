// Stand-in for the Caldalin ad SDK (see README): it shows no ad and only logs that none is shown.
using UnityEngine;

public class CaldalinSDK
{
	static readonly CaldalinSDK instance = new CaldalinSDK();

	public static CaldalinSDK Instance { get { return instance; } }

	public void UnityAd() { Debug.Log("CaldalinSDK: no ad is shown (stand-in)."); }
}
