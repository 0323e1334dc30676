/*
 * Manages one upgradable stat in the shop. NastavHodnoty builds the prefs key names and loads the
 * value, bounds and prices, per weapon when zbranParametry is non-empty, then updates the text and
 * progress bar. StavCekani polls once a second for a pending timed upgrade stored under those
 * keys, applies it when due and clears muzuKoupit while it waits. ZobrazPridavaniPanelu checks
 * ownership, the timer and remaining room before InstacujPanel builds the purchase popup with the
 * scaled price, next value and wait time.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ShopObecny : MonoBehaviour {
	[System.Serializable]	
	public enum SmerSipky {Leva, Spodni, Prava};
	public SmerSipky smerSipky;
	public string popisek;
	public string prefix;

	[HideInInspector]
	public float hodnota;						// Ziskane hodnoty

	public string postfix;
	public float minHodnota;
	public float maxHodnota;
	public float oKolikZmenit;
	public ZbranParametry[] zbranParametry;

	public int cenaNormalni;
	public float cenaNasobic = 2;
	public int cenaGold;

	[HideInInspector]
	public int pocetUpgradu = 1;
	public int jakDlouhoCekam = 10;
	public float jakDlouhoCekamNasobic = 2;
	/// <summary>
	/// False while a stored finish time lies in the future; it blocks opening a new purchase popup.
	/// </summary>
	bool muzuKoupit = true;
	[HideInInspector]
	public bool vetsiHodnotaJeLepsi = true;
	
	public Transform panelKupovani;
	public bool zobrazZmenuParametru = true;
	public Vector2 offsetPozicePopupu;
	public int zbranIndex;
	[HideInInspector]
	public string dokonceniNakupuCas;
	[HideInInspector]
	public string dokonceniNakupuHodnota;
	[HideInInspector]
	public string dokonceniNakupuPolozka;
	public string encryptedPlayerPrefs;
	public RawImage ikonka;
	public Text textCasZbyvajici;
	public Text textHodnota;
	public Image imageProgress;
	public ShopCenaPodleNeceho shopCenaPodleNeceho;
	public enum TypMeny {Obe, Dogtag, Gold};
	public TypMeny[] typMeny;
	PridavaniPanel pridavaniPanel;
	DateTime kdyBudeHotovo;

	/// <summary>
	/// A negative step means a lower value is better. This flips the maximum check and the progress
	/// bar direction.
	/// </summary>
	void Awake () {
		if (oKolikZmenit < 0) {
			vetsiHodnotaJeLepsi = false;
		}
	}

	/// <summary>
	/// NastavHodnoty must run first, because the price check reads cenaNormalni it loads and
	/// StavCekani needs the key names it builds.
	/// </summary>
	void Start () {
		NastavHodnoty();
		if (cenaNormalni > 0) {
			InvokeRepeating("StavCekani", 0, 1.0f);
		} else {
			if (textCasZbyvajici != null) {
				textCasZbyvajici.gameObject.SetActive(false);
			}
		}
	}

	public void ZobrazPridavaniPanelu (bool novyPanel) {
		// Every open popup, including ones from other items, is sent OUT and destroyed after 4
		// seconds. With novyPanel false, the call only closes them.
		PridavaniPanel[] panely = FindObjectsOfType<PridavaniPanel>();
		foreach (PridavaniPanel panel in panely) {
			panel.GetComponent<Animator>().SetTrigger("OUT");
			Destroy (panel.gameObject,4);
		}

		if (novyPanel) {
			if (muzuKoupit) {
				// An empty zbranParametry means the item has no weapon, so no ownership check is
				// made.
				if (zbranParametry.Length == 0 || zbranParametry[zbranIndex].koupena) {
					// Example with maxHodnota 10: a value of 9.5 opens the popup, and a value of
					// 10 shows the maximum dialog.
					if (vetsiHodnotaJeLepsi && hodnota < maxHodnota) {
						InstacujPanel();
					} else if (!vetsiHodnotaJeLepsi && hodnota > minHodnota) {
						InstacujPanel();
					} else {
						FindObjectOfType<GUIDialog>().ZobrazDialog("YOU HAVE MAXIMUM UPGRADE");
						print ("Maximalni upgrade");
					}
				} else {
					FindObjectOfType<GUIDialog>().ZobrazDialog("YOU HAVE TO BUY THIS WEAPON FOR UPGRADE");
				}
			} else {
				FindObjectOfType<GUIDialog>().ZobrazDialog("PREVIOUS UPGRADE IS NOT READY ELSE");
				print ("Predchozi upgrade neni hotov");
			}
		}
	}

	public void StavCekani () {
		// An empty or missing time string means nothing is pending, so buying is allowed again.
		if (EncryptedPlayerPrefs.GetString(dokonceniNakupuCas).Length > 0) {
			kdyBudeHotovo = Convert.ToDateTime(EncryptedPlayerPrefs.GetString(dokonceniNakupuCas));
			// Compare returns -1 when the finish time is earlier than now, which means the upgrade
			// is due.
			if (DateTime.Compare(kdyBudeHotovo, DateTime.Now) == -1) {
				// Two lookups: the Polozka key holds the name of the target key, and the Hodnota
				// key holds the value written into it.
				EncryptedPlayerPrefs.SetFloat(EncryptedPlayerPrefs.GetString(dokonceniNakupuPolozka), EncryptedPlayerPrefs.GetFloat(dokonceniNakupuHodnota));
				// Deleting the time key ends the pending state, so later ticks take the
				// empty-string branch.
				EncryptedPlayerPrefs.DeleteKey(dokonceniNakupuCas);
				NastavHodnoty();
				textCasZbyvajici.gameObject.SetActive(false);
				muzuKoupit = true;
				print ("Hotovo");
			} else {
				TimeSpan zbyvaCasu = kdyBudeHotovo - DateTime.Now;
				// Whole minutes and seconds, as the popup shows them, so a wait of 1 h 5 min 3 s reads
				// 65:03.
				string textCasu = string.Format("{0:00}:{1:00}", (int)zbyvaCasu.TotalMinutes, zbyvaCasu.Seconds);
				textCasZbyvajici.gameObject.SetActive(true);
				textCasZbyvajici.text = textCasu;
				muzuKoupit = false;
			}
		} else {
			if (textCasZbyvajici != null) {
				textCasZbyvajici.gameObject.SetActive(false);
			}
			muzuKoupit = true;
		}
	}

	void InstacujPanel () {
		Transform newPanel = (Transform)Instantiate(panelKupovani);
		// Anchors are copied from this item so that the offsets below are measured from the same
		// anchor.
		newPanel.SetParent(Camera.main.GetComponent<Menu>().upgradePanel.transform);
		pridavaniPanel = newPanel.GetComponent<PridavaniPanel>();
		pridavaniPanel.ikonka.texture = this.ikonka.texture;
		pridavaniPanel.animator.SetTrigger("IN");

		RectTransform thisTr = GetComponent<RectTransform>();
		pridavaniPanel.rectTr.anchorMax = thisTr.anchorMax;
		pridavaniPanel.rectTr.anchorMin = thisTr.anchorMin;

		switch (smerSipky) {
			case SmerSipky.Leva:
				// Example: with the item at (100, 50) and a zero offset, the popup goes to (500,
				// 30), to the right of the item.
				pridavaniPanel.rectTr.anchoredPosition = new Vector2(thisTr.anchoredPosition.x+400+offsetPozicePopupu.x, thisTr.anchoredPosition.y-20+offsetPozicePopupu.y);
				break;

			case SmerSipky.Prava:
				pridavaniPanel.rectTr.anchoredPosition = new Vector2(thisTr.anchoredPosition.x-400+offsetPozicePopupu.x, thisTr.anchoredPosition.y-20+offsetPozicePopupu.y);
				break;

			case SmerSipky.Spodni:
				pridavaniPanel.rectTr.anchoredPosition = new Vector2(thisTr.anchoredPosition.x+offsetPozicePopupu.x, thisTr.anchoredPosition.y+200+offsetPozicePopupu.y);
				break;
		}

		pridavaniPanel.textPuvodni.text = hodnota.ToString();
		pridavaniPanel.textPopisek.text = popisek.ToUpper();
		switch (smerSipky) {
			case SmerSipky.Leva:
				pridavaniPanel.sipkaLeva.SetActive(true);
				break;

			case SmerSipky.Spodni:
				pridavaniPanel.sipkaSpodni.SetActive(true);
				break;

			case SmerSipky.Prava:
				pridavaniPanel.sipkaPrava.SetActive(true);
				break;
		}

		if (pridavaniPanel.textBudouci != null) {
			// Preview of the next value, clamped and rounded. Example: value 2.5, step 0.25 and
			// max 3 give 2.75.
			pridavaniPanel.textBudouci.text = Zaokrouhli(Mathf.Clamp(hodnota + oKolikZmenit, minHodnota, maxHodnota)).ToString();
		}

		// Without ShopCenaPodleNeceho, prices grow geometrically through NovaHodnota; with it, the
		// price that component already set is shown unchanged.
		if (shopCenaPodleNeceho == null) {
			pridavaniPanel.textCenaNormalni.text = NovaHodnota(cenaNormalni, cenaNasobic).ToString();
			pridavaniPanel.textCenaGold.text = NovaHodnota(cenaGold, cenaNasobic).ToString();
		} else {
			pridavaniPanel.textCenaNormalni.text = cenaNormalni.ToString();
			pridavaniPanel.textCenaGold.text = cenaGold.ToString();
		}

		if (zbranParametry.Length > 0) {
			// This is the same key NastavHodnoty reads hodnota from, so the popup targets the
			// current weapon's stat.
			pridavaniPanel.predanyPlayerPrefs = encryptedPlayerPrefs+"_"+zbranParametry[zbranIndex].name;
		} else {
			pridavaniPanel.predanyPlayerPrefs = encryptedPlayerPrefs;
		}

		// Example: jakDlouhoCekam 10, multiplier 2 and pocetUpgradu 3 give 40 s, shown as 00:40.
		pridavaniPanel.textCasZbyvajici.text = PreformatujCas(NovaHodnota(jakDlouhoCekam, jakDlouhoCekamNasobic));

		if (!zobrazZmenuParametru) {
			pridavaniPanel.zmenaParametru.SetActive(false);
		}
		pridavaniPanel.shopObecny = this;
	}

	/// <summary>
	/// Computes base × nasobic^(pocetUpgradu−1), truncated by the int cast. Example: base 10 with
	/// multiplier 1.5 gives 10, then 15, then 22 (from 22.5).
	/// </summary>
	public int NovaHodnota (int hodnota, float nasobic) {
		return (int) (hodnota * Mathf.Pow(nasobic, pocetUpgradu-1));
	}

	/// <summary>
	/// Example: 125 s gives 2 and 5, shown as 02:05. Minutes are not capped, so 6000 s shows
	/// 100:00.
	/// </summary>
	public string PreformatujCas (float cas) {
		int _minUkaz = (int)(cas / 60);
		int _sekUkaz = (int)(cas % 60);
		return string.Format("{0:00}:{1:00}", _minUkaz, _sekUkaz);
	}

	public void NastavHodnoty () {
		// Per-weapon keys get the weapon name as a suffix. Without weapons, only the value is
		// loaded, and the bounds and prices keep their inspector values.
		if (zbranParametry.Length > 0) {
			dokonceniNakupuCas = encryptedPlayerPrefs+"_dokonceniNakupuCas_"+zbranParametry[zbranIndex].name;
			dokonceniNakupuHodnota = encryptedPlayerPrefs+"_dokonceniNakupuHodnota_"+zbranParametry[zbranIndex].name;
			dokonceniNakupuPolozka = encryptedPlayerPrefs+"_dokonceniNakupuPolozka_"+zbranParametry[zbranIndex].name;
			minHodnota = EncryptedPlayerPrefs.GetFloat(encryptedPlayerPrefs+"_min_"+zbranParametry[zbranIndex].name);
			maxHodnota = EncryptedPlayerPrefs.GetFloat(encryptedPlayerPrefs+"_max_"+zbranParametry[zbranIndex].name);
			cenaNormalni = EncryptedPlayerPrefs.GetInt(encryptedPlayerPrefs+"_cenaNormal_"+zbranParametry[zbranIndex].name);
			cenaGold = EncryptedPlayerPrefs.GetInt(encryptedPlayerPrefs+"_cenaGold_"+zbranParametry[zbranIndex].name);
			hodnota = Zaokrouhli(EncryptedPlayerPrefs.GetFloat(encryptedPlayerPrefs+"_"+zbranParametry[zbranIndex].name));
			if (zbranParametry[zbranIndex].koupena) {
				// Copies an owned weapon's value into the base key, so that key holds the stat of
				// the selected weapon.
				EncryptedPlayerPrefs.SetFloat(encryptedPlayerPrefs, hodnota);
			}
		} else {
			dokonceniNakupuCas = encryptedPlayerPrefs + "_dokonceniNakupuCas";
			dokonceniNakupuHodnota = encryptedPlayerPrefs + "_dokonceniNakupuHodnota";
			dokonceniNakupuPolozka = encryptedPlayerPrefs + "_dokonceniNakupuPolozka";
			hodnota = Zaokrouhli(EncryptedPlayerPrefs.GetFloat(encryptedPlayerPrefs));
		}
		pocetUpgradu = VratPocetUpgradu(hodnota, minHodnota, maxHodnota);

		if (textHodnota != null) {
			textHodnota.text = prefix + Zaokrouhli(hodnota).ToString() + postfix;
		}

		if (imageProgress != null) {
			if (vetsiHodnotaJeLepsi) {
				// Lower-is-better bars fill in reverse. Example with min 0.5 and max 2: a value of
				// 0.8 fills 0.2 normally and 0.8 reversed.
				imageProgress.fillAmount = Mathf.InverseLerp(minHodnota, maxHodnota, hodnota);
			} else {
				imageProgress.fillAmount = Mathf.InverseLerp(maxHodnota, minHodnota, hodnota);
			}
		}
	}

	/// <summary>
	/// Two-decimal rounding keeps repeated float steps comparable in the counting loops below.
	/// </summary>
	public float Zaokrouhli (float hodnota) {
		return (float)Math.Round(hodnota, 2);
	}

	/// <summary>
	/// Counts how many steps fit between the value and the worse bound, plus one. Example with min
	/// 1 and step 0.5: a value of 2 returns 3, and a value of 1 returns 1. A step of 0 takes the
	/// second branch and never moves, so the loop stops at the 1000 cap.
	/// </summary>
	int VratPocetUpgradu (float _hodnota, float _minHodnota, float _maxHodnota) {
		int navracena = 1;

		if (oKolikZmenit > 0) {
			float _tmpHodnota = Zaokrouhli(_hodnota);
			
			while (Zaokrouhli(_tmpHodnota) > Zaokrouhli(_minHodnota)) {
				navracena++;
				if (navracena > 1000) {
					print ("Break "+gameObject.name);
					break;
				}
				_tmpHodnota -= Zaokrouhli(Mathf.Abs(oKolikZmenit));
			}
		} else {
			float _tmpHodnota = Zaokrouhli(_hodnota);

			while (Zaokrouhli(_tmpHodnota) < Zaokrouhli(_maxHodnota)) {
				navracena++;
				if (navracena > 1000) {
					print ("Break "+gameObject.name);
					break;
				}
				_tmpHodnota += Zaokrouhli(Mathf.Abs(oKolikZmenit));
			}
		}
		return navracena;
	}
}
