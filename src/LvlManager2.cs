/*
 * Scrolls six RawImage layers sideways every frame by moving each one's uvRect x offset at its own
 * multiplier, which gives a parallax effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class LvlManager2 : MonoBehaviour
{
    public RawImage fons_1;
    public RawImage fons_2;
    public RawImage fons_3;
    public RawImage fons_4;
    public RawImage fons_6;
    public RawImage fons_7;

    public float parallaxSpeed = 0.02f;

    // Update is called once per frame
    void Update()
    {
        Parallax();
    }

    public void Parallax()
    {

        float finalParallax = parallaxSpeed * Time.deltaTime;

        // The x offset only grows and is never brought back into range here. With the default
        // speed, fons_1 advances 0.02 × 0.035 = 0.0007 UV units per second, while y, width and
        // height stay fixed at 0, 1 and 1.
        fons_1.uvRect = new Rect(fons_1.uvRect.x + finalParallax*0.035f, 0f, 1f, 1f);
        fons_2.uvRect = new Rect(fons_2.uvRect.x + finalParallax*0.050f, 0f, 1f, 1f);
        fons_3.uvRect = new Rect(fons_3.uvRect.x + finalParallax*0.070f, 0f, 1f, 1f);
        fons_4.uvRect = new Rect(fons_4.uvRect.x + finalParallax*0.150f, 0f, 1f, 1f);
        fons_6.uvRect = new Rect(fons_6.uvRect.x + finalParallax*0.650f, 0f, 1f, 1f);
        fons_7.uvRect = new Rect(fons_7.uvRect.x + finalParallax*0.500f, 0f, 1f, 1f);

    }
}
