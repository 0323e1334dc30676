using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class GameCenter_moje : MonoBehaviour {
	
	public enum AutoPrihlaseni {										// automaticke prihlaseni ke Game Center
		Vypnuto,		// zadne automaticke prihlaseni
		Awake,			// pri spusteni aplikace (v Awake())
		Start			// pri spusteni aplikace (v Start())
		}  
		
	public enum PocetDesetinnychMist {									// na kolik desetinnych mist se zaokrouhli skore
	 	Zadne,			// cele cislo
	  	Jedno,			// na jedno desetinne misto
	  	Dve,			// na dve desetinna mista
		Tri												// na tri desetinna mista
		}  
		
	
	public AutoPrihlaseni autoPrihlaseni;								// typ automatickeho prihlaseni
	public bool vynutPoslaniPriZobrazeni;								// mel by se resetnout stav poslani skore po zobrazeni tabulky?
	public PocetDesetinnychMist[] pocetDesetinnychMist;					// celkovy pocet desetinnych mist skore
	
	private bool skorePoslano = false;									// chybicka chyba pro zobrazeni skore
	public string[] idTabulkySkore = new string[] {"id tabulky"}; 		// pocet ids of GC tabulek s vysledky
	public string[] promennaSkore = new string[] {"promenna EncryptedPlayerPrefs"};		// pocet jmen promennych pro skore
	
	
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
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			if (!prihlasen) {
				PrihlasDoGameCenter();
			} else {
				StartCoroutine(PosliSkore());
			}
		}
	}
	
	
	void PrihlasDoGameCenter () {																				// prihlaseni
		Social.localUser.Authenticate((bool success) => { 
			prihlasen = success;
			if (prihlasen) {
				Debug.Log ("Authentication successful");
				StartCoroutine(PosliSkore());
			} else {
				Debug.Log ("Authentication failed");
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
				float nejlepsiSkore = 0;
				if (pocetDesetinnychMist[i] == PocetDesetinnychMist.Zadne) {												// cele cislo
					nejlepsiSkore = EncryptedPlayerPrefs.GetInt(promennaSkore[i]);
				} else if (pocetDesetinnychMist[i] == PocetDesetinnychMist.Jedno) {											// desetinne cislo na jedno desetinne misto
					nejlepsiSkore = EncryptedPlayerPrefs.GetFloat(promennaSkore[i]) * 10;
				} else if (pocetDesetinnychMist[i] == PocetDesetinnychMist.Dve) {											// desetinne cislo na dve desetinna mista
					nejlepsiSkore = EncryptedPlayerPrefs.GetFloat(promennaSkore[i]) * 100;
				} else if (pocetDesetinnychMist[i] == PocetDesetinnychMist.Tri) {
					nejlepsiSkore = EncryptedPlayerPrefs.GetFloat(promennaSkore[i]) * 1000;
				}
				if (nejlepsiSkore != 0) {
					Social.ReportScore((long) nejlepsiSkore, idTabulkySkore[i], (bool success) => {											// automaticke odeslani skore
						skorePoslano = success;
						Debug.Log(success ? "Skore poslano" : "Skore nebylo poslano"); 
					});
				}
				print("Posilam skore na iPhone");
			}
		} else {
			print("Skore jiz bylo poslano, vynechavam");
		}
	}
	
	
	// explicitni zavolani
	
	public void ZobrazGameCenterSkore (int indexTabulky) {
		StartCoroutine(ZobrazGameCenterCekej("skore", indexTabulky));
	}
	
	public void ZobrazGameCenterSkoreVsechna () {
		StartCoroutine(ZobrazGameCenterCekej("skoreVsechna", 0));
	}
	
	public void ZobrazGameCenterAchievmenty () {
		StartCoroutine(ZobrazGameCenterCekej("achievmenty", 0));
	}
	
	IEnumerator ZobrazGameCenterCekej (string jakaTabulka, int indexTabulky) {
		if (!prihlasen) {																						// pokud neni prihlaseno, tak se nejdriv zapne proces prihlaseni ke Game Center a pak teprve samotne zobrazeni
			PrihlasDoGameCenter();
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
		
		if (jakaTabulka == "skore") {
			GameCenterPlatform.ShowLeaderboardUI(idTabulkySkore[indexTabulky], TimeScope.AllTime);
			print("Zobrazuji iPhone skore");
		} else if (jakaTabulka == "skoreVsechna") {
			Social.ShowLeaderboardUI();
			print("Zobrazuji iPhone skore");
		} else if (jakaTabulka == "achievmenty") {
			Social.ShowAchievementsUI();
			print("Zobrazuji iPhone ach");
		}
	}
	
}
