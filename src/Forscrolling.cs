using UnityEngine;

public class Forscrolling : MonoBehaviour
{

    public float speed;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Scrolls horizontally by speed UV units per second; .material gives this renderer its own
        // copy of the material.
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(Time.time * speed, 0);
    }
}
