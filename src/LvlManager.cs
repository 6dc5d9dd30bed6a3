/*
 * Scrolls six RawImage layers sideways every frame by moving each one's uvRect x offset at its own
 * rate, which gives a parallax effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class LvlManager : MonoBehaviour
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

        // Scaling by deltaTime keeps the scroll rate independent of frame rate. For example, with
        // parallaxSpeed 0.02 at 60 fps the step is about 0.000333, so fons_6 moves about 0.000217
        // UV units per frame.
        float finalParallax = parallaxSpeed * Time.deltaTime;

        fons_1.uvRect = new Rect(fons_1.uvRect.x + finalParallax*0.010f, 0f, 1f, 1f);
        fons_2.uvRect = new Rect(fons_2.uvRect.x + finalParallax*0.050f, 0f, 1f, 1f);
        fons_3.uvRect = new Rect(fons_3.uvRect.x + finalParallax*0.070f, 0f, 1f, 1f);
        fons_4.uvRect = new Rect(fons_4.uvRect.x + finalParallax*0.150f, 0f, 1f, 1f);
        fons_6.uvRect = new Rect(fons_6.uvRect.x + finalParallax*0.650f, 0f, 1f, 1f);
        fons_7.uvRect = new Rect(fons_7.uvRect.x + finalParallax*0.500f, 0f, 1f, 1f);

    }
}
