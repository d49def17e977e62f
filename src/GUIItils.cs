/*
 * Static helpers scale a GUITexture's pixel inset to the current screen width from a 1280-wide
 * design page, keeping its aspect ratio. FindAndFit looks the texture up by object name, runs the
 * same helper chain as buttoncalculations and writes the new size. Results stay in static fields,
 * so zval and ydashval hold the values from the last call.
 */
using UnityEngine;

public class GUIItils : MonoBehaviour
{

    public static float zval;

    static float xval;

    static float xdashval;

    public static float ydashval;

    public static float buttonwidth;

    public static float buttonheight;

    public static float pageres;

    public static float minscreen;


    static void xfun(float buttonwidth, float buttonheight)
    {
        xval = buttonwidth / buttonheight;
    }

    static void xdashfun(float buttonwidth, float pageres, float minscreen)
    {
        xdashval = buttonwidth * minscreen / pageres;
    }

    static void ydashfun(float minscreen, float xdashval)
    {
        ydashval = minscreen / xdashval;

    }

    static void zfun()
    {
        zval = xval * ydashval;
    }

    /// <summary>
    /// Fills xval, xdashval, ydashval and zval in dependency order; the resulting width divisor is
    /// minscreen/xdashval, which reduces to pageres/buttonwidth.
    /// </summary>
    public static void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
    {
        xfun(buttonwidth, buttonheight);
        xdashfun(buttonwidth, pageres, minscreen);
        ydashfun(minscreen, xdashval);
        zfun();
    }


    public static GUITexture FindAndFit(string buttonName)
    {
        float pr = 1280, ms = 480;



        GUITexture buttonName1 = GameObject.Find(buttonName).GetComponent<GUITexture>();


        float b = buttonName1.gameObject.GetComponent<GUITexture>().pixelInset.width;
        float h = buttonName1.gameObject.GetComponent<GUITexture>().pixelInset.height;

        xfun(b, h);
        xdashfun(b, pr, ms);
        ydashfun(ms, xdashval);
        zfun();


        // Unlike FixItFit, the rect is not centred and starts at offset (0,0); the width works out
        // to Screen.width·width/1280.
        buttonName1.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

        return buttonName1;

    }

}
