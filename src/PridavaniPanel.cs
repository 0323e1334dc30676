/*
 * Upgrade purchase panel for one ShopObecny item. Start chooses which buy buttons show from the
 * item's currency type at its current upgrade level. A normal purchase writes a pending value,
 * item key and finish time, then calls StavCekani. A gold purchase writes the new value straight
 * to predanyPlayerPrefs and calls NastavHodnoty. Both then raise a per-item purchase counter, ask
 * any linked price object to update, and run the achievement check.
 */
using UnityEngine;
using System;

public class PridavaniPanel : MonoBehaviour
{
    public UnityEngine.UI.RawImage ikonka;
    public Animator animator;
    public RectTransform rectTr;

    public UnityEngine.UI.Text textPopisek;
    public UnityEngine.UI.Text textPuvodni;
    public UnityEngine.UI.Text textBudouci;
    public UnityEngine.UI.Text textCenaNormalni;
    public UnityEngine.UI.Text textCasZbyvajici;
    public UnityEngine.UI.Text textCenaGold;

    public string predanyPlayerPrefs;

    public GameObject buttonNormalniKoupeni;
    public GameObject buttonGoldKoupeni;

    public GameObject sipkaLeva;
    public GameObject sipkaSpodni;
    public GameObject sipkaPrava;
	[HideInInspector]
	public ShopObecny shopObecny;
	public GameObject zmenaParametru;
	
	public bool inkrementalniNakupovani = true;

    void Start()
    {
		// A zero normal price hides the normal button, but the Obe case below shows it again.
		if(shopObecny != null && shopObecny.cenaNormalni == 0)
		{
			buttonNormalniKoupeni.SetActive(false);
		}
        // typMeny is indexed by level minus one, so pocetUpgradu 3 uses index 2; with fewer
        // entries than levels the buttons keep their earlier state.
        if (shopObecny.pocetUpgradu <= shopObecny.typMeny.Length)
        {
            switch (shopObecny.typMeny[shopObecny.pocetUpgradu - 1])
            {
                case ShopObecny.TypMeny.Obe:
                    buttonNormalniKoupeni.SetActive(true);
                    buttonGoldKoupeni.SetActive(true);
                    break;
                case ShopObecny.TypMeny.Dogtag:
                    buttonGoldKoupeni.SetActive(false);
                    // With dogtag currency only, the normal button is moved onto the hidden gold
                    // button's spot.
                    buttonNormalniKoupeni.transform.position = buttonGoldKoupeni.transform.position;
                    break;
                case ShopObecny.TypMeny.Gold:
                    buttonNormalniKoupeni.SetActive(false);
                    break;
                default:
                    break;
            }
        }
        else
        {
            print("Neni dostatek nastavenych men, nechavam oboji");
        }
    }

    /// <summary>
    /// Price is scaled by cenaNasobic through NovaHodnota only when no shopCenaPodleNeceho is
    /// linked; otherwise the raw price is used and the linked object gets AktualizujCenu after each
    /// purchase.
    /// </summary>
    int VratCenu(int cena)
    {
        if (shopObecny.shopCenaPodleNeceho == null)
            return shopObecny.NovaHodnota(cena, shopObecny.cenaNasobic);
        else
            return cena;
    }

    public void KupNormalni()
    {
        int menaNormalni = EncryptedPlayerPrefs.GetInt("menaNormalni");
        // The price is recomputed through VratCenu for both the check and the subtraction.
        if (VratCenu(shopObecny.cenaNormalni) <= menaNormalni)
        {
            EncryptedPlayerPrefs.SetInt("menaNormalni", EncryptedPlayerPrefs.GetInt("menaNormalni") - VratCenu(shopObecny.cenaNormalni));

            Camera.main.GetComponent<Menu>().NastavMenuGUI();
            // Finish time is now plus the wait from NovaHodnota, stored as a local DateTime
            // string.
            EncryptedPlayerPrefs.SetString(shopObecny.dokonceniNakupuCas, DateTime.Now.AddSeconds(shopObecny.NovaHodnota(shopObecny.jakDlouhoCekam, shopObecny.jakDlouhoCekamNasobic)).ToString());
            if (inkrementalniNakupovani)
            {
                // Incremental mode adds oKolikZmenit to the current value, clamps it to the
                // min/max range and rounds it through Zaokrouhli; otherwise 1 is stored.
                float zmenitParametr = shopObecny.hodnota + shopObecny.oKolikZmenit;
                zmenitParametr = shopObecny.Zaokrouhli(Mathf.Clamp(zmenitParametr, shopObecny.minHodnota, shopObecny.maxHodnota));
                EncryptedPlayerPrefs.SetFloat(shopObecny.dokonceniNakupuHodnota, zmenitParametr);
            }
            else
            {
                EncryptedPlayerPrefs.SetFloat(shopObecny.dokonceniNakupuHodnota, 1);
            }
            // All three pending keys are written before StavCekani and the panel is hidden.
            EncryptedPlayerPrefs.SetString(shopObecny.dokonceniNakupuPolozka, predanyPlayerPrefs);
            shopObecny.ZobrazPridavaniPanelu(false);
            shopObecny.StavCekani();
            // The counter key comes from the shop object's name, so shop objects with the same
            // name share one count.
            ZvetsiPocetKoupeni();
            AktualizujCenu();
            Camera.main.GetComponent<KontrolaAchievementu>().OverovaniPocetKoupeni();
            print("Kupuji Normalne");
        }
        else
        {
            FindObjectOfType<GUIDialog>().ZobrazDialog("YOU DON`T HAVE ENOUGH MONEY");
            print("Nemas penize");
        }
    }

    public void KupGold()
    {
        int menaGold = EncryptedPlayerPrefs.GetInt("menaGold");

        if (VratCenu(shopObecny.cenaGold) <= menaGold)
        {
            EncryptedPlayerPrefs.SetInt("menaGold", EncryptedPlayerPrefs.GetInt("menaGold") - VratCenu(shopObecny.cenaGold));

            Camera.main.GetComponent<Menu>().NastavMenuGUI();
            if (inkrementalniNakupovani)
            {
                // Unlike the normal purchase, the new value goes straight under predanyPlayerPrefs
                // and no wait time is recorded.
                float zmenitParametr = shopObecny.hodnota + shopObecny.oKolikZmenit;
                zmenitParametr = shopObecny.Zaokrouhli(Mathf.Clamp(zmenitParametr, shopObecny.minHodnota, shopObecny.maxHodnota));
                EncryptedPlayerPrefs.SetFloat(predanyPlayerPrefs, zmenitParametr);
            }
            else
            {
                EncryptedPlayerPrefs.SetFloat(predanyPlayerPrefs, 1);
            }
            shopObecny.NastavHodnoty();
            shopObecny.ZobrazPridavaniPanelu(false);
            ZvetsiPocetKoupeni();
            AktualizujCenu();
            Camera.main.GetComponent<KontrolaAchievementu>().OverovaniPocetKoupeni();
            print("Kupuji goldem");
        }
        else
        {
            FindObjectOfType<GUIDialog>().ZobrazDialog("YOU DON`T HAVE ENOUGH GOLD");
            print("Nemas gold");
        }
    }

    void ZvetsiPocetKoupeni()
    {
        string tato = "pocetKoupeni_" + shopObecny.gameObject.name;
        EncryptedPlayerPrefs.SetInt(tato, EncryptedPlayerPrefs.GetInt(tato) + 1);
    }

    void AktualizujCenu()
    {
        if (shopObecny.shopCenaPodleNeceho != null)
        {
            shopObecny.shopCenaPodleNeceho.AktualizujCenu();
        }
    }
}
