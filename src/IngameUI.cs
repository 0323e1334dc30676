using UnityEngine;
using UnityEngine.UI;

public class IngameUI : MonoBehaviour {
	
	public GameObject loadingPanel;											// loading panel
	
	public GameObject scopeImage;											// obrazek zamerovace
	public GameObject scopePanel;											// scopovaci panel
	public GameObject ublizeniSplash;										// ubliz pri zasahu nepritele
	
	public GameObject pauzaPanel;											// panel pauzy hry
	
	public GameObject ukolMisePanel;										// poloprusvitny panel s pripominkou ukolu mise
	public Text ukolMiseText;												// samotny ukol mise
	
	public GameObject tutorialPanel;										// panel tutorialu
	public GameObject tutorialUspesny;										// sub-panel uspesneho tutorialu
	public GameObject tutorialNeuspesny;									// sub-panel neuspesneho tutorialu
	public Text tutorialPopisek;											// popisek tutorialu
	public Text textTutorialTlacitko;										// navratovy text v tlacitkach
	
	public GameObject misePanel;											// mise panel (uspesnost plnene mise)
	
	public GameObject miseNovaPanel;										// panel, na kterem se hrac muze rozhodnout, zda by chtel hrat dalsi misi
	
	public GameObject miseUspesny;											// sub-panel uspesne zvladnute mise
	public GameObject miseNeuspesny;										// sub-panel neuspesne ukoncene mise
	public Text misePopisek;												// popisek mise (uspech nebo neuspech)
	
	public Text misePocty;													// Text poctu zabitych a detekovanych nepratel 
	public Text miseBody;													// Text bodu za zabite a detekovane nepratele
	public Text[] miseBonusy;												// Text bodu bonusu
	public Text[] miseTotal;												// Text celkovych bodu (body + bonus)
	
	public Text textObtiznostMise;											// obtiznost mise (1 hvezdicka az 5 hvezdicek)
	public RawImage imageObtiznost;											// obrazek avatara nepritele, na kterem se ma misi rozhodnout
	public Texture[] imageHlavy;											// pole vsech dostupnych hlav nepratel
	
	public GameObject everyplayButton;										// Everyplay tlacitko pro zahajeni nahravani hry
	public EveryplayManager everyplayManager;								// manager everyplayu
	
	void Start () {
		scopePanel.SetActive(true);
		ublizeniSplash.SetActive(true);
	}
	
	//--------------------------------------------------------------------------------------------------------------------------- metody tlacitek
	
	public void Pauza () {
		if (Time.timeScale == 1) {
			Time.timeScale = 0;
			pauzaPanel.SetActive(true);
			scopePanel.SetActive(false);
			if (PlayerPrefs.GetInt("everyplay") == 1) {											// pokud nemam zakoupen looping, tak se nebude nwhravat
				everyplayButton.SetActive(true);
			}
			everyplayManager.Pauza();
		} else {
			Time.timeScale = 1;
			pauzaPanel.SetActive(false);
			scopePanel.SetActive(true);
			if (PlayerPrefs.GetInt("everyplay") == 1) {											// pokud nemam zakoupen looping, tak se nebude nwhravat
				everyplayButton.SetActive(false);
			}
			everyplayManager.Pokracuj();
		}
	}
	
	public void Quit () {
		Menu.jdiDoUpgradu = true;															// pri nacteni statisticke casti se okamzite zobrazi panel pro upgradovani auta
		everyplayManager.Stop();															// konec everyplay nahravani
		Application.LoadLevel("Menu");
		print("Ukoncuji hru");
	}
	
	public void Continue () {
		if (EncryptedPlayerPrefs.GetFloat("zivoty1") == 0) {								// pokud uz nemam zivoty, tak hraji dalsi rundu az po upgradu auta
			Menu.jdiDoUpgradu = true;
			Application.LoadLevel("Menu");
		} else {
			if (EncryptedPlayerPrefs.GetInt("bezReklamy") != 1) {
				ReklamaManager rManager = FindObjectOfType<ReklamaManager>();
				rManager.chartboost.ZobrazReklamu();
			}
			misePanel.SetActive(false);
			miseNovaPanel.SetActive(true);
		}
	}
	
	public void Back () {																	// navrat na misi panel
		misePanel.SetActive(true);
		miseNovaPanel.SetActive(false);
	}
}
