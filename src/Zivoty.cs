/*
 * Keeps two health pools, the main character's and the helper's, and refills them by one point
 * every 60 seconds. A stored timestamp marks when the next point is due, so time spent outside the
 * game also counts. A once-per-second tick catches up on every point that has become due and saves
 * both values. In the level it shows health plus armour and hides two ability buttons when the
 * helper's health is gone; in the menu it shows a countdown to full health and refreshes the shop
 * entries.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Zivoty : MonoBehaviour {

    public float zivotyHlavniho = 100;
    public float zivotyPomocneho = 100;

    public float armorHlavniho;
    public float armorPomocneho;

    public Text textZivotyHlavniho;
    public Text textZivotyPomocneho;
    public GUIPruhlednostGetter ublizeniKraje;

    public Text textCasHlavniho;
    public Text textCasPomocneho;

    private Termovize termovize;
    private LeteckyUtok leteckyUtok;

    private int pocetSekundNabijeni = 60; // 1 život se nabije za 60 sekund

    public ShopObecny[] shopObecny;

    public Animator animatorZivotu;

    void Start ()
    {
        zivotyHlavniho = EncryptedPlayerPrefs.GetFloat("zivoty1");
        zivotyPomocneho = EncryptedPlayerPrefs.GetFloat("zivoty2");

        InvokeRepeating("PridavejZivoty", 0f, 1f);

        if (Application.loadedLevelName == "Level")
        {
            termovize = GetComponent<Termovize>();
            leteckyUtok = GetComponent<LeteckyUtok>();

            armorHlavniho = EncryptedPlayerPrefs.GetFloat("armor1");
            armorPomocneho = EncryptedPlayerPrefs.GetFloat("armor2");
        }

        NastavZivotyGUI();
    }

    void PridavejZivoty()
    {
        if (Application.loadedLevelName == "Menu")
        {
            // In the menu the stored values, not the fields, are the source, so they are reread on
            // every tick.
            zivotyHlavniho = EncryptedPlayerPrefs.GetFloat("zivoty1");
            zivotyPomocneho = EncryptedPlayerPrefs.GetFloat("zivoty2");
        }
        
        // Pokud jsou nějaké životy k doplnění
        if (zivotyHlavniho < 100f || zivotyPomocneho < 100f)
        {
            DateTime kdyPridatZivoty = Convert.ToDateTime(EncryptedPlayerPrefs.GetString("kdyPridatDalsiZivoty"));

            // True when the due time has already passed. The step below moves the due time forward
            // one interval and recurses, so offline time is paid out in a single tick. For
            // example, due 210 s ago gives four points (due at -210, -150, -90 and -30 s) and
            // leaves the next point due 30 s from now.
            if (DateTime.Compare(kdyPridatZivoty, DateTime.Now) == -1)
            {
                kdyPridatZivoty = kdyPridatZivoty.AddSeconds(pocetSekundNabijeni);
                EncryptedPlayerPrefs.SetString("kdyPridatDalsiZivoty", Convert.ToString(kdyPridatZivoty));

                // The main pool fills first; the helper gains points only once the main pool is at
                // 100.
                if (zivotyHlavniho < 100f) { zivotyHlavniho += 1; }
                else if (zivotyPomocneho < 100f) { zivotyPomocneho += 1; }

                EncryptedPlayerPrefs.SetFloat("zivoty1", zivotyHlavniho);
                EncryptedPlayerPrefs.SetFloat("zivoty2", zivotyPomocneho);

            
                
                PridavejZivoty();
               print("Pridavam zivoty");
            }
        }
        else
        {
            // While both pools are full, the due time follows the clock, so the first point after
            // health drops is added on the next tick.
            EncryptedPlayerPrefs.SetString("kdyPridatDalsiZivoty", DateTime.Now.ToString());
        }
        NastavZivotyGUI();
    }

    public void NastavZivotyGUI()
    {
        if (Application.loadedLevelName == "Level")
        {
            ublizeniKraje.alpha = Mathf.InverseLerp(200f, 0f, zivotyHlavniho + zivotyPomocneho);

            if (zivotyPomocneho <= 0f)
            {
                termovize.buttonTermovize.SetActive(false);
                leteckyUtok.buttonLeteckyUtok.SetActive(false);
                print("Omezuji funkce");
            }

            textZivotyHlavniho.text = (zivotyHlavniho + armorHlavniho).ToString();
            textZivotyPomocneho.text = (zivotyPomocneho + armorPomocneho).ToString();
        }
        else if (Application.loadedLevelName == "Menu")
        {
            // Seconds until the next point is due; this is negative if that time has already
            // passed.
            TimeSpan timeSpan = Convert.ToDateTime(EncryptedPlayerPrefs.GetString("kdyPridatDalsiZivoty")) - DateTime.Now;
            
            
            if (zivotyHlavniho < 100f)
            { 
                // Each point after the next one takes a full interval. Main health at 97 with 20 s
                // to the next point gives 2 × 60 + 20 = 140 s, shown as 02:20.
                textCasHlavniho.text = PreformatujCas( (99f - zivotyHlavniho) * pocetSekundNabijeni + (float)timeSpan.TotalSeconds );
                textCasHlavniho.gameObject.SetActive(true);
                textCasPomocneho.gameObject.SetActive(false);
            }
            else if (zivotyPomocneho < 100f)
            { 
                textCasHlavniho.gameObject.SetActive(false);
                textCasPomocneho.text = PreformatujCas((99f - zivotyPomocneho) * pocetSekundNabijeni + (float)timeSpan.TotalSeconds);
                textCasPomocneho.gameObject.SetActive(true);
                textCasHlavniho.gameObject.SetActive(false);
            }
            else
            {
                textCasHlavniho.gameObject.SetActive(false);
                textCasPomocneho.gameObject.SetActive(false);
            }
            
            foreach(ShopObecny shop in shopObecny)
            {
                shop.NastavHodnoty();
            }

            textZivotyHlavniho.text = zivotyHlavniho.ToString();
            textZivotyPomocneho.text = zivotyPomocneho.ToString();
        }
    }

    private string PreformatujCas(float cas)
    {
        int minuty = (int)(cas / 60f);
        int sekundy = (int)(cas % 60);
        // Minutes are not wrapped into hours, so 3725 s gives 62:05.
        return string.Format("{0:00}:{1:00}", minuty, sekundy);       // Formátuje 5 na 05, 65 na 65, 120 na 120
    }
}
