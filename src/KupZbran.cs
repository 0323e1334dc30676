/*
 * Fills a weapon shop card from ZbranParametry and from values stored in EncryptedPlayerPrefs,
 * each keyed as a stat prefix plus "_" plus the asset's name. The card refreshes whenever it is
 * enabled. Buying spends gold, marks the weapon owned by storing 1 under its name, refreshes the
 * Menu currency and switches ShopZbran to the weapon. An owned or free weapon opens the upgrade
 * panel instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class KupZbran : MonoBehaviour {

	public Text textNazevZbrane;

	public Text textHandling;
	public Image imageHandling;

	public Text textZoom;
	public Image imageZoom;

	public Text textFirerate;
	public Image imageFirerate;

	public Text textClipsize;
	public Image imageClipsize;

	public Text textReloading;
	public Image imageReloading;

	public Text cena;

	public GameObject koupeni;

	public ZbranParametry zbranParametry;



	public ShopZbran shopZbran;

	Menu menu;

	void Awake () {
		menu = Camera.main.GetComponent<Menu>();
	}

	void OnEnable () {
		NastavHodnoty();
	}

	void NastavHodnoty () {
		textNazevZbrane.text = zbranParametry.jmenoZbrane;

		float nastaveni = EncryptedPlayerPrefs.GetFloat(zbranParametry.encryptedPlayerPrefsHandling + "_" + zbranParametry.name);
		textHandling.text = nastaveni.ToString();
		// Bar fill is the stat's position between its minimum and maximum, clamped to 0..1 by
		// InverseLerp.
		imageHandling.fillAmount = Mathf.InverseLerp(zbranParametry.minHodnotaHandling, zbranParametry.maxHodnotaHandling, nastaveni);

		nastaveni = EncryptedPlayerPrefs.GetFloat(zbranParametry.encryptedPlayerPrefsZoom + "_" + zbranParametry.name);
		textZoom.text = nastaveni.ToString() + "x";
		imageZoom.fillAmount = Mathf.InverseLerp(zbranParametry.minHodnotaZoom, zbranParametry.maxHodnotaZoom, nastaveni);

		nastaveni = EncryptedPlayerPrefs.GetFloat(zbranParametry.encryptedPlayerPrefsFirerate + "_" + zbranParametry.name);
		textFirerate.text = nastaveni.ToString() + "sec.";
		// The bounds are swapped for fire rate and reloading so a smaller time gives a fuller bar.
		// For example, min 0.5, max 2 and value 1 give (1-2)/(0.5-2) ≈ 0.67.
		imageFirerate.fillAmount = Mathf.InverseLerp(zbranParametry.maxHodnotaFirerate, zbranParametry.minHodnotaFirerate, nastaveni);

		nastaveni = EncryptedPlayerPrefs.GetFloat(zbranParametry.encryptedPlayerPrefsClipSize + "_" + zbranParametry.name);
		textClipsize.text = nastaveni.ToString();
		imageClipsize.fillAmount = Mathf.InverseLerp(zbranParametry.minHodnotaClipSize, zbranParametry.maxHodnotaClipSize, nastaveni);
		
		nastaveni = EncryptedPlayerPrefs.GetFloat(zbranParametry.encryptedPlayerPrefsReloading + "_" + zbranParametry.name);
		textReloading.text = nastaveni.ToString() + "sec.";
		imageReloading.fillAmount = Mathf.InverseLerp(zbranParametry.maxHodnotaReloading, zbranParametry.minHodnotaReloading, nastaveni);

		// With a price of zero, the price text keeps whatever it already showed.
		if(zbranParametry.cenaGold>0) cena.text = zbranParametry.cenaGold.ToString();

		SchovejKoupeni();
	}

	public void Kup () {
		// The number left after removing "Zbran" from the asset name is the index passed to
		// ShopZbran, e.g. "Zbran3" gives 3. int.Parse throws if the rest is not an integer.
		int index = int.Parse(zbranParametry.name.Replace("Zbran",string.Empty));

		if (EncryptedPlayerPrefs.GetInt(zbranParametry.name) != 1) {	// nemam zbran

				// A price equal to the balance is enough. The balance is read again when writing,
				// e.g. 500 gold minus a price of 300 stores 200.
				if (zbranParametry.cenaGold <= EncryptedPlayerPrefs.GetInt("menaGold")) { // Mam dost na koupi
					EncryptedPlayerPrefs.SetInt("menaGold", EncryptedPlayerPrefs.GetInt("menaGold") - zbranParametry.cenaGold);
					EncryptedPlayerPrefs.SetInt(zbranParametry.name, 1);
					zbranParametry.AktualizujKoupeniZbrane();
					menu.NastavMenuGUI();
					shopZbran.ZmenZbranNastav(index);
				} else {
					FindObjectOfType<GUIDialog>().ZobrazDialog("YOU DON`T HAVE ENOUGH GOLDS");
				}

		} else { // Mam zbran
			NastavZbran();
		}
		SchovejKoupeni();
	}

	public void NastavZbran () {
		int index = int.Parse(zbranParametry.name.Replace("Zbran",string.Empty));
		// A weapon priced 0 counts as owned here even without the stored flag.
		if(EncryptedPlayerPrefs.GetInt(zbranParametry.name) == 1 || zbranParametry.cenaGold == 0) { // mam zbran nebo je zdarma
			menu.zbranePanel.SetActive(false);
			menu.upgradePanel.SetActive(true);
			menu.shopSpodniLista.SetActive(false);
			shopZbran.ZmenZbranNastav(index);
		}
	}

	void SchovejKoupeni () {
		// This only hides the element; nothing here shows the buy element again for an unowned
		// weapon.
		if(EncryptedPlayerPrefs.GetInt(zbranParametry.name) == 1) {
			koupeni.SetActive(false);
		}
	}
}
