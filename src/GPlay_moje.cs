using UnityEngine;
using System.Collections;
using GooglePlayGames;

public class GPlay_moje : MonoBehaviour {
	
	public enum AutoPrihlaseni {										// automaticke prihlaseni ke Google Play
	Vypnuto,		// zadne automaticke prihlaseni
	Awake,			// pri spusteni aplikace (v Awake())
	Start			// pri spusteni aplikace (v Start())
	}  
	
	public enum PocetDesetinnychMist {									// na kolik desetinnych mist se zaokrouhli skore
	Zadne,			// cele cislo
	Jedno,			// na jedno desetinne misto
	Dve				// na dve desetinna mista
	}  
	
	
	public AutoPrihlaseni autoPrihlaseni;								// typ automatickeho prihlaseni
	public bool vynutPoslaniPriZobrazeni;								// mel by se resetnout stav poslani skore po zobrazeni tabulky?
	public PocetDesetinnychMist[] pocetDesetinnychMist;					// celkovy pocet desetinnych mist skore
	public static bool prihlaseniSelhalo = false;						// zeby se pri selhani neustale neopakovalo
	
	private bool skorePoslano = false;									// chybicka chyba pro zobrazeni skore
	public string[] idTabulkySkore = new string[] {"id tabulky"}; 		// pocet ids of GPlay tabulek s vysledky
	public string[] promennaSkore = new string[] {"promenna EncryptedPlayerPrefs"};		// pocet jmen promennych pro skore
	public bool[] promennaJeCas = new bool[1];							// je skore cas ? (0 = ne)
	public int[] maximalniSkore = new int[] {10000};				// maximalni skore, ktere se posle


	public static bool prihlasen = false;

	
	void Awake () {
		if (autoPrihlaseni == AutoPrihlaseni.Awake) {
			AutomatickePrihlaseni();
		}
	}
	
	void Start () {
		if (autoPrihlaseni == AutoPrihlaseni.Start) {
			AutomatickePrihlaseni();
		}
	}

	
	public void AutomatickePrihlaseni () {																		// pokud je povoleno automaticke prihlaseni
		if (Application.platform == RuntimePlatform.Android && Application.internetReachability != NetworkReachability.NotReachable) {
			if (!prihlaseniSelhalo) {
				if (!prihlasen) {
					if (PlayerPrefs.GetInt("autologinGPlus") == 1) {
						PrihlasDoGPlus();
						print("Automaticke prihlaseni");
					} else if (PlayerPrefs.GetInt("prvniloginGPlus") != 1) {
						PlayerPrefs.SetInt("prvniloginGPlus", 1);
						PrihlasDoGPlus();
						print("Prvni prihlaseni");
					}
				} else {
					StartCoroutine(PosliSkore());
					print("Jiz jsem prihlasen, posilam jenom skore");
				}
			}
		}
	}
	
	
	void PrihlasDoGPlus () {																					// prihlaseni
		PlayGamesPlatform.Activate();
		Social.localUser.Authenticate((bool success) => { 
			prihlasen = success;
			if (prihlasen) {
				PlayerPrefs.SetInt("autologinGPlus", 1);														// nastavi se, ze se muze provest automaticke prihlaseni
				print("Prihlaseni hotovo");
				StartCoroutine(PosliSkore());
			} else {
				prihlaseniSelhalo = true;
				print("Prihlaseni se nezdarilo");
			}
		});
	}
	
	IEnumerator PosliSkore () {																					// samotne poslani skore
		
		int pocetPokusu = 0;																					// v pripade chyby
		while (!prihlasen) {
			pocetPokusu++;
			yield return new WaitForSeconds(0.5f);
			if (pocetPokusu >= 40) {																			// v pripade dlouheho necinneho cekani prerusuje cely proces
				print("Nemohl jsem se dlouho prihlasit, prerusuji ...");
				yield break;
			}
		}
		
		if (!skorePoslano) {
			for (int i = 0; i < idTabulkySkore.Length; i++) {
				float nasobic = 1.0f;
				float nejlepsiSkore;
				if (pocetDesetinnychMist[i] != 0) {																// desetinne cislo
					if (promennaJeCas[i]) {
						nasobic = 1000.0f;																		// kdyz je cas, tak se uklada v Long formatu a je treba skore prepocitat na Long
					} else if (pocetDesetinnychMist[i] != PocetDesetinnychMist.Zadne) {
						if (pocetDesetinnychMist[i] == PocetDesetinnychMist.Jedno) {
							nasobic = 10.0f;
						} else if (pocetDesetinnychMist[i] == PocetDesetinnychMist.Dve) {
						nasobic = 100.0f;
						}
					}
					nejlepsiSkore = EncryptedPlayerPrefs.GetFloat(promennaSkore[i]) * nasobic;
				} else {
					if (promennaJeCas[i]) {
						nasobic = 1000.0f;
					}
					nejlepsiSkore = EncryptedPlayerPrefs.GetInt(promennaSkore[i]) * (int) nasobic;
				}
				
				if (nejlepsiSkore != 0) {
					if (nejlepsiSkore <= maximalniSkore[i] || maximalniSkore[i] == 0) {
						Social.ReportScore((long) nejlepsiSkore, idTabulkySkore[i], (bool success) => {			// automaticke odeslani skore
							skorePoslano = success;
							Debug.Log(success ? "Skore poslano" : "Skore nebylo poslano");
						});
					}
				}
			}
			
		} else {
			print("Skore jiz bylo poslano, vynechavam");
		}
	}
	
	
		// explicitni zavolani
	
	public void ZobrazGooglePlaySkore (int indexTabulky) {														// zobrazeni skore z vybrane tabulky
		StartCoroutine(ZobrazGooglePlayCekej("skore", indexTabulky));
	}
	
	public void ZobrazGooglePlaySkoreVsechna () {																// zobrazeni skore ze vsech tabulek
		StartCoroutine(ZobrazGooglePlayCekej("skoreVsechna", 0));
	}
	
	public void ZobrazGooglePlayAchievmenty () {																// zobrazeni achievmentu
		StartCoroutine(ZobrazGooglePlayCekej("achievmenty", 0));
	}
	
	IEnumerator ZobrazGooglePlayCekej (string typTabulky, int indexTabulky) {

		if (!prihlasen) {																						// pokud neni prihlaseno, tak se nejdriv zapne proces prihlaseni ke Google Play a pak teprve samotne zobrazeni
			PrihlasDoGPlus();
			print("Nebylo prihlaseno, prihlasuji");
		}
		
		int pocetPokusu = 0;																					// v pripade chyby
		while (!prihlasen) {
			pocetPokusu++;
			yield return new WaitForSeconds(0.5f);
			if (pocetPokusu >= 40) {																			// v pripade dlouheho necinneho cekani prerusuje cely proces
				print("Nemohl jsem se dlouho prihlasit, prerusuji ...");
				yield break;
			}
		}
		
		if (vynutPoslaniPriZobrazeni) {
			skorePoslano = false;
		}
		StartCoroutine(PosliSkore());
		
		if (typTabulky == "skore") {
			((PlayGamesPlatform) Social.Active).ShowLeaderboardUI(idTabulkySkore[indexTabulky]);
			print("Zobrazuji skore");
		} else if (typTabulky == "skoreVsechna") {
			Social.ShowLeaderboardUI();
			print("Zobrazuji vsechna skore");
		} else if (typTabulky == "achievmenty") {
			Social.ShowAchievementsUI();
			print("Zobrazuji ach");
		}
	}
	
}
