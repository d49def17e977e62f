/*
 * Exposes the most recently awakened instance through a static field for other callers.
 */
using UnityEngine;

public class CallbacksController: MonoBehaviour {
  public static CallbacksController instance = null;

  void Awake() {
    instance = this;
  }

  public void VideoRewardCallback(bool isRewarded) {}
  public void InAppCallBacks(string productID) {}
}
