/*
 * Exposes two UI Image fields, a main image and a tick.
 */
using UnityEngine;
using UnityEngine.UI;

public class dailyBonusObj_BM : MonoBehaviour {



	public Image thisImg;
	public Image tick;
}
