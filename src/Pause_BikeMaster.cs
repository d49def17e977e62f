/*
 * Pause panel: enabling it freezes game time and animates its objects in; Close restores time and
 * sound, while Replay and goHome close it before changing scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Pause_BikeMaster : MonoBehaviour
{
    public GameObject[] objectsType1;
    public GameObject[] objectsType2;
    float val = 100;
    void OnEnable()
    {

        // The tweens below set ignoretimescale, so they still play while time is frozen at zero.
        Time.timeScale = 0;
        foreach (GameObject objectType1 in objectsType1)
        {
            // Each object slides in from val units left of its current x.
            iTween.MoveFrom(objectType1, iTween.Hash("x", objectType1.transform.position.x - val, "time", 0.5f, "delay", 0f, "ignoretimescale", true));
        }
        foreach (GameObject objectType2 in objectsType2)
        {
            iTween.FadeFrom(objectType2, iTween.Hash("a", 0, "time", 0.5f, "delay", 0f, "ignoretimescale", true));
        }
    }
    public void Close()
    {
        this.gameObject.SetActive(false);
        Time.timeScale = 1;
        // Music and sounds come back only if the player has not muted them.
        if (SoundManager.ismutemusic == false)
            SoundManager.obj.EnableMusic();
        if (SoundManager.ismutesound == false)
            SoundManager.obj.EnableSounds();
        SoundManager.obj.playBikeSound(1, 0, true);
    }
    public void Open()
    {
        CaldalinSDK.Instance.UnityAd();
        this.gameObject.SetActive(true);
        SoundManager.obj.StopBgM();
        SoundManager.obj.stopBikeSound();
    }
    public void Replay()
    {
        GameController.savepoint = Vector3.one;
        // Closing first puts timeScale back to 1 before the scene reloads.
        Close();
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    public void goHome()
    {
        Close();
        loading.LoadTheLevel("2StuntmasterMenu");
    }
}
