/*
 * On start, the script collects the GUITextures under this object and resizes each one to the
 * current screen width. Textures tagged "bg" stretch to fill the whole screen. All others are
 * scaled from a 1280-wide design page, keep their aspect ratio and are centred on their own
 * position.
 */
using UnityEngine;

public class FixItFit : MonoBehaviour
{

    public GameObject verticalslider;
    GUITexture[] verticaltextures;
    GUITexture[] allscreens;
    float xval;

    float xdashval;

    float ydashval;

    float zval;

    void Start()
	{
        verticaltextures = verticalslider.transform.GetComponentsInChildren<GUITexture>();
        allscreens = transform.GetComponentsInChildren<GUITexture>();
        resolutionIndependent();
    }

    void Update()
    {
    }

    void resolutionIndependent()
    {
        for (int i = 0; i < allscreens.Length; i++)
        {
            if (allscreens[i].gameObject.tag != "bg")
            {
                // Example: a 256×128 inset gives xval 2, xdashval 256·480/1280 = 96, ydashval
                // 480/96 = 5 and zval 2·5 = 10. On a 1280-wide screen the new size is 1280/5 = 256
                // by 1280/10 = 128. In general the width is Screen.width·width/1280 and the height
                // keeps the original ratio.
                buttoncalculations(allscreens[i].pixelInset.width, allscreens[i].pixelInset.height, 1280, 480);
                // Negative half-size offsets centre the rect on the object's position.
                allscreens[i].pixelInset = new Rect(-(Screen.width / ydashval) / 2, -(Screen.width / zval) / 2, Screen.width / ydashval, Screen.width / zval);
            }
            else
            {
                allscreens[i].pixelInset = new Rect(-Screen.width / 2f, -Screen.height / 2f, Screen.width, Screen.height);
            }
        }
    }
    void xfun(float buttonwidth, float buttonheight)
    {
        xval = buttonwidth / buttonheight;
    }
    
    void xdashfun(float buttonwidth, float pageres, float minscreen)
    {
        xdashval = buttonwidth * minscreen / pageres;
    }



    void ydashfun(float minscreen, float xdashval)
    {
        ydashval = minscreen / xdashval;

    }

    void zfun()
    {
        zval = xval * ydashval;
    }

    /// <summary>
    /// The order matters: ydashfun reads xdashval, and zfun reads xval and ydashval, so the fields
    /// must be filled in this sequence.
    /// </summary>
    void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
    {
        xfun(buttonwidth, buttonheight);
        xdashfun(buttonwidth, pageres, minscreen);
        ydashfun(minscreen, xdashval);
        zfun();
    }
}
