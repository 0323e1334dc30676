/*
 * Handles the player's shots. VystrelNormalni fires a hitscan shot at Mireni's aimed point.
 * VystrelRizeny spawns a bullet object, freezes the animators gathered by NajdiAnimatory, stops
 * the mission clock, hides the scope and hands touch control to Ovladani. Clip size, reload time
 * and fire rate come from stored preferences in Awake. Each normal shot clears muzuStrilet and
 * schedules its re-enable with Invoke, after the reload time on an empty clip or after the
 * fire-rate time otherwise. The guided shot's cooldown starts in ZapniMuzuStriletRizeny.
 */
using UnityEngine;

public class Strileni : MonoBehaviour
{
    public Transform kulka;
    public Transform kulkaOdraz;

    public UnityEngine.UI.Text textPocetNaboju;
    public GameObject zasahIkonkaPanel;

    [HideInInspector]
    public Animator[] animatory;
    public Animator animatorKopnuti;
    public GUIFillAmount imageNabijeni;
    public GUIFillAmount imageNabijeniRizeny;
    public GUIFillAmount imageFireRate;

    public AudioClip zvukVystrel;
    public AudioClip zvukNabijeni;
    int maximumNaboju;
    [HideInInspector]
    public int pocetNaboju;

    public float casNabijeniRizeneho = 6;

    public float silaKulky = 200;
    public float radiusSilyKulky = 1;

    [HideInInspector]
    public Transform kulkaInstance;
    public float rychlostKulky = 40;
    public float kulkaOvladatelnost = 600;

    [HideInInspector]
    public float casFireRate;
    [HideInInspector]
    public float casNabijeni;

    [HideInInspector]
    bool muzuStriletRizeny = true;
    bool muzuStrilet = true;

    AudioSource au;
    Engine engine;
    IngameUI ingameUI;
    Shake shake;
    Mireni mireni;
    Ovladani ovladani;
    Nadech nadech;
    Termovize termovize;
    Transform trKamera;
	Laser laser;

    void Awake()
    {
        au = GetComponent<AudioSource>();
        // Clip size is stored as a float and truncated to whole bullets here.
        pocetNaboju = (int)EncryptedPlayerPrefs.GetFloat("clipsize");
        casNabijeni = EncryptedPlayerPrefs.GetFloat("reloading");
        casFireRate = EncryptedPlayerPrefs.GetFloat("firerate");
    }

    void Start()
    {
        // Start copies the loaded count as the clip maximum restored on reload.
        maximumNaboju = pocetNaboju;
        nadech = GetComponent<Nadech>();
        shake = GetComponent<Shake>();
        mireni = GetComponent<Mireni>();
        ovladani = GetComponent<Ovladani>();
		laser = GetComponent<Laser>();
        termovize = GetComponent<Termovize>();
        ingameUI = GameObject.FindWithTag("Player").GetComponent<IngameUI>();
        textPocetNaboju.text = pocetNaboju.ToString();
        trKamera = Camera.main.transform;
        engine = GameObject.FindWithTag("Engine").GetComponent<Engine>();
    }

    public void NajdiAnimatory()
    {
        animatory = FindObjectsOfType<Animator>();
    }

    public void VystrelNormalni()
    {
        if (muzuStrilet && pocetNaboju > 0)
        {
            zasahIkonkaPanel.SetActive(true);
            // When TestujMisi(true) returns true, the shot becomes a non-steerable guided shot
            // instead, subject to VystrelRizeny's own checks.
            if (engine.TestujMisi(true) == true)
            {
                VystrelRizeny(false);
                return;
            }

            au.PlayOneShot(zvukVystrel);

            pocetNaboju = pocetNaboju - 1;
            textPocetNaboju.text = pocetNaboju.ToString();

            // Both branches block firing; ZapniMuzuStrilet then chooses the reload or fire-rate
            // delay from pocetNaboju.
            if (pocetNaboju == 0)
            {
                muzuStrilet = false;
                imageNabijeni.image.fillAmount = 0;
                ZapniMuzuStrilet();
            }
            else
            {
                muzuStrilet = false;
                imageFireRate.image.fillAmount = 0;
                ZapniMuzuStrilet();
            }

            // A hit on an EnemyTarget kills it; anything else spawns an impact effect at the aimed
            // point.
            if (mireni.zamirenyGameObject.tag == "EnemyTarget")
            {
                mireni.zamirenyGameObject.GetComponent<EnemyTarget>().ZabijEnemyhoTarget();
            }
            else
            {
                Instantiate(kulkaOdraz, mireni.zamirenyKonec, Quaternion.identity);
                print("Strelil mimo");
            }

            Odhozeni(mireni.zamirenyKonec);

            animatorKopnuti.Play("kopnutiZbrane", 0, 0);
            // With breath held, ZadrzDech is called in place of the camera shake.
            if (nadech.dechZadrzen)
            {
                nadech.ZadrzDech();
            }
            else
                shake.ShakePoVystrelu();

            // TestujMisi is called again with false once the shot's effects are applied.
            engine.TestujMisi(false);
            print("Vystrel normalni");
        }
    }

    public void Odhozeni(Vector3 zdroj)
    {
        // The search is centred on the aimed point, while the force comes from zdroj; each
        // collider with a rigidbody gets silaKulky falling off over radiusSilyKulky.
        Collider[] odhozeni = Physics.OverlapSphere(mireni.zamirenyKonec, radiusSilyKulky);
        foreach (Collider col in odhozeni)
        {
            if (col.rigidbody != null)
            {
                col.rigidbody.AddExplosionForce(silaKulky, zdroj, radiusSilyKulky);
            }
        }
    }

    public void VystrelRizeny(bool muzuRiditKulku)
    {

        // Needs both fire flags and ammo; muzuStriletRizeny stays false until its own cooldown
        // ends.
        if (muzuStrilet && muzuStriletRizeny && pocetNaboju > 0)
        {
            termovize.ZapniTermovizi(false);
            zasahIkonkaPanel.SetActive(false);

            au.PlayOneShot(zvukVystrel);
            ingameUI.ukolMisePanel.SetActive(false);
            foreach (var animator in animatory)
            {
			if(animator != null)
				{
					// Speed 0 pauses each gathered animator; the null check skips ones destroyed
					// since NajdiAnimatory ran.
					animator.speed = 0;
				}
            }

            engine.muzuPocitatCas = false;
            // The bullet starts at the camera with the aim direction's rotation; Ovladani rotates
            // this instance while steering.
            kulkaInstance = Instantiate(kulka, trKamera.position, mireni.smerVystrelu.rotation) as Transform;

            pocetNaboju--;
            textPocetNaboju.text = pocetNaboju.ToString();
            muzuStriletRizeny = false;
            imageNabijeniRizeny.image.fillAmount = 0;
            // No delay is scheduled here; ZapniMuzuStriletRizeny later starts both the guided and
            // the normal delay.
            if (pocetNaboju == 0)
            {
                muzuStrilet = false;
                imageNabijeni.image.fillAmount = 0;
            }

            shake.ShakePoVystrelu();

            ingameUI.scopePanel.SetActive(false);
            ingameUI.scopeImage.SetActive(false);

            ovladani.muzuOvladatKulku = muzuRiditKulku;
            ovladani.muzuOvladatKameru = false;

            // A steerable shot shows a laser from the camera to the aimed point; otherwise the
            // bullet's camera animation runs.
            if (ovladani.muzuOvladatKulku)
            {
                laser.start.position = trKamera.position;
                laser.end.position = mireni.zamirenyKonec;
                laser.ZobrazLaser();
            }
            else
            {
                kulkaInstance.GetComponent<Kulka>().AnimujKameru();
            }
            print("Vystrel rizeny");
        }
    }

    void ZapniMuzuStrilet()
    {
        if (pocetNaboju == 0)
        {
            au.PlayOneShot(zvukNabijeni);
            ovladani.nabijeniPanel.SetActive(true);

            imageNabijeni.casVyplnovani = casNabijeni;
            imageNabijeni.vyplnuj = true;

            // Invoke finds the method by name, so renaming the target method stops the re-enable
            // without an error.
            Invoke("ZapniMuzuStriletInvoke", casNabijeni);
        }
        else
        {
            imageFireRate.casVyplnovani = casFireRate;
            imageFireRate.vyplnuj = true;

            Invoke("ZapniMuzuStriletFireRateInvoke", casFireRate);
        }
    }

    void ZapniMuzuStriletInvoke()
    {
        muzuStrilet = true;
        ovladani.nabijeniPanel.SetActive(false);
        // Reload refills the clip to the maximum taken in Start.
        pocetNaboju = maximumNaboju;
        textPocetNaboju.text = pocetNaboju.ToString();
    }

    void ZapniMuzuStriletFireRateInvoke()
    {
        muzuStrilet = true;
    }

    /// <summary>
    /// Starts the guided cooldown (6 s by default) and its fill bar, then the normal reload or
    /// fire-rate delay chosen from the remaining ammo.
    /// </summary>
    public void ZapniMuzuStriletRizeny()
    {
        Invoke("ZapniMuzuStriletRizenyInvoke", casNabijeniRizeneho);

        imageNabijeniRizeny.casVyplnovani = casNabijeniRizeneho;
        imageNabijeniRizeny.vyplnuj = true;

        ZapniMuzuStrilet();
    }

    void ZapniMuzuStriletRizenyInvoke()
    {
        muzuStriletRizeny = true;
        // Cancelling drops any other pending guided re-enables, so repeated calls re-enable only
        // once.
        CancelInvoke("ZapniMuzuStriletRizenyInvoke");
    }
}
