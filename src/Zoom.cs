/*
 * Eases the main camera's field of view toward a target set by the slider, shows the matching zoom
 * number, and exposes scaleIkonek as 0 at zoomMinimum and 1 at zoomMaximum. Start lowers the zoom
 * limit to the widest field of view whose curve value reaches the stored zoom level.
 */
using UnityEngine;

public class Zoom : MonoBehaviour
{
    Camera kamera;
    public AnimationCurve fovToZoom;
    [HideInInspector]
    public float scaleIkonek;

    Ovladani ovladani;

    public float citlivostMinZoom = 15;
    public float citlivostMaxZoom = 2;

    public float zoomRychlost = 2;
    public float zoomMinimum = 60;
    public float zoomMaximum = 6;

    float novyZoom = 60;

    public UnityEngine.UI.Text fovText;
    public UnityEngine.UI.Slider sliderZoom;

    public GameObject buttonZoom;

    void Start()
    {

        sliderZoom.value = 0;
        kamera = Camera.main;
        ovladani = GetComponent<Ovladani>();
        kamera.fieldOfView = zoomMinimum;

        float zoomK = EncryptedPlayerPrefs.GetFloat("zoom");
        // Steps the field of view down from zoomMinimum one degree at a time; if none reaches
        // zoomK, the loop exits one below zoomMaximum, e.g. 60 to 6 ends at 5.
        int i = (int)zoomMinimum;
        for (; i >= (int)zoomMaximum; i--)
        {
            if (fovToZoom.Evaluate(i) >= zoomK)
            {
                break;
            }
        }
        zoomMaximum = i;
    }

    void Update()
    {
        // Lerping by deltaTime each frame gives an easing that slows near the target, not a fixed
        // duration.
        kamera.fieldOfView = Mathf.Lerp(kamera.fieldOfView, novyZoom, Time.deltaTime * zoomRychlost);
        fovText.text = "ZOOM " + ((int)fovToZoom.Evaluate(kamera.fieldOfView)).ToString();

        scaleIkonek = Mathf.InverseLerp(zoomMinimum, zoomMaximum, kamera.fieldOfView);
    }

    public void NastavZoom()
    {
        // Slider 0 gives 60 and slider 1 gives the limit from Start; sensitivity follows the same
        // slider position.
        novyZoom = Mathf.Lerp(60, zoomMaximum, sliderZoom.value);
        ovladani.citlivostOtaceni = Mathf.Lerp(citlivostMinZoom, citlivostMaxZoom, sliderZoom.value);
    }
}
