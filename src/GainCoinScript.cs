/*
 * When a 2D collider named "HeadCollision" or "StarCollider" enters, the script moves the shared
 * star effect one unit below this object and emits it. It then plays a sound if a SoundManager
 * exists, shows the info text, adds 1000 coins and destroys itself.
 */
using UnityEngine;

public class GainCoinScript : MonoBehaviour
{
    public GameObject eff;
    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.name == "HeadCollision" || col.name == "StarCollider")
        {
            GameEffectsControler.instance.stareffparent.transform.position = transform.position + new Vector3(0, -1, 0);
            GameEffectsControler.instance.eff1.Emit();

            if (SoundManager.obj)
                SoundManager.obj.PlaySource2Clip(5,0);
            // Disabling the collider stops further triggers before Destroy takes effect at the end
            // of the frame.
            GetComponent<Collider2D>().enabled = false;
            Destroy(gameObject);
            InfoText.obj.ShowText();

            StoreManager.AddCoins(1000, true);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
