/*
 * Turns touch drags on the left 80% of the screen into either rotation of the fired bullet or
 * accumulated camera angles, and sets look sensitivity from a stored 0–100 preference. Shake reads
 * otaceniX and otaceniY every frame to turn the camera. Strileni switches muzuOvladatKulku and
 * muzuOvladatKameru when it fires a guided shot. Zoom overwrites citlivostOtaceni when its slider
 * moves. Start reads Zoom's fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ovladani : MonoBehaviour
{

  // OVLADANI PANEL
  public GameObject nabijeniPanel, ovladaniPanel;
  public Image reloadingImage;

  public RectTransform joystickZacatekPohybu;
  public Image joystickZacatekPohybuImage;
  public RectTransform joystickKonecPohybu;
  public Image joystickKonecPohybuImage;
  [HideInInspector]
  public Laser laser;
  [HideInInspector]
  public bool muzuOvladatKameru = true;
  [HideInInspector]
  public float otaceniX;
  [HideInInspector]
  public float otaceniY;
  [HideInInspector]
  public bool kulkaInit;
  [HideInInspector]
  public bool muzuOvladatKulku;
  [HideInInspector]
  public float citlivostOtaceni;
  public GUIZasahIkonka guiZasahIkonka;

  float rozliseniX;
  Vector3 delta = Vector3.zero;
  Vector3 lastPos = Vector3.zero;

  public Transform ikonkaVarovani;

  Strileni strileni;
  Zoom zoom;

  public GUINastavText textCitlivosti;

  void Awake()
  {

    laser = GetComponent<Laser>();
    strileni = GetComponent<Strileni>();
    zoom = GetComponent<Zoom>();

    joystickZacatekPohybuImage.enabled = false;
    joystickKonecPohybuImage.enabled = false;
    nabijeniPanel.SetActive(false);
    transform.rotation = Quaternion.identity;
  }

  void Start()
  {
    citlivostOtaceni = zoom.citlivostMinZoom;

    NastaveniCitlivost(0);
  }

  public void Drag()
  {
  }

  void Update()
  {
    rozliseniX = Screen.width;
    foreach (Touch touch in Input.touches)
    {
      // Touches on the right fifth are ignored; at 1920 px wide only touches with x below 1536
      // steer.
      if (touch.position.x < rozliseniX * 0.8f)
      {
        if (muzuOvladatKulku)
        {
          strileni.kulkaInstance.Rotate(-touch.deltaPosition.y * Time.deltaTime * 0.5f, touch.deltaPosition.x * Time.deltaTime * 0.5f, 0);
        }
        else
        {
          if (muzuOvladatKameru)
          {
            otaceniX += touch.deltaPosition.x * citlivostOtaceni * Time.deltaTime;
            otaceniY += touch.deltaPosition.y * citlivostOtaceni * Time.deltaTime;
          }
        }
        // The clamp runs for every left-side touch, even when neither control is allowed, holding
        // yaw within ±90 and pitch within ±45 degrees.
        otaceniX = Mathf.Clamp(otaceniX, -90, 90);
        otaceniY = Mathf.Clamp(otaceniY, -45, 45);
      }
    }
  }

  public void NastaveniCitlivost(int posun)
  {
    // The step is added to the stored value and clamped to 0..100, so posun 0 just reapplies the
    // saved setting.
    int cit = PlayerPrefs.GetInt(textCitlivosti.playerPrefs) + posun;
    cit = Mathf.Clamp(cit, 0, 100);
    PlayerPrefs.SetInt(textCitlivosti.playerPrefs, cit);

    textCitlivosti.Nastav();

    // At cit 50 this gives 18 for the widest view and 6.05 for the narrowest; the live sensitivity
    // is then interpolated between them by the zoom slider position.
    zoom.citlivostMinZoom = Mathf.Lerp(4, 32, cit / 100.0f);
    zoom.citlivostMaxZoom = Mathf.Lerp(0.3f, 11.8f, cit / 100.0f);

    citlivostOtaceni = Mathf.Lerp(zoom.citlivostMinZoom, zoom.citlivostMaxZoom, zoom.sliderZoom.value);
  }
}
