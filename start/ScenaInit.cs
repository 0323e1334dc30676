// Scena 0 "Init": manazery, ktere zustavaji po celou hru (mise, achievmenty, hudba, reklamy, socialni site)
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public static class ScenaInit {

	public static void Postav () {
		#region Mission Manager
		// Objects that get a DontDestroy component are kept across scene loads. ScenaMenu later
		// finds the ad manager and both social components with FindObjectOfType, so this build has
		// to run before the menu is built.
		GameObject mm = Sestav.Objekt("Mission Manager", null);
		mm.tag = "MissionManager";
		// MissionManager, the achievement holder, an AudioSource and DontDestroy all share one
		// object tagged "MissionManager", so a lookup by that tag reaches every one of them.
		MissionManager missionManager = mm.AddComponent<MissionManager>();
		AchievmentyZasobnik az = mm.AddComponent<AchievmentyZasobnik>();
		mm.AddComponent<AudioSource>();
		mm.AddComponent<DontDestroy>();

		// Regular missions and tutorials are kept as two separate lists of mission objects built
		// by Mise. VsechnyMise adds the regular ones in a fixed order.
		missionManager.mise = VsechnyMise();
		// Tutorial 1 is a kill-all task with one spawn and pocetPotrebnychZabiti 0. Tutorial 2 is
		// a partial-kill task with two spawns and 1 required kill. The two entries line up with
		// the two hint texts in ScenaLevel.napovedy.
		missionManager.miseTutorialy = new List<GameObject> {
			Tutorial("Tutorial 1", Engine.UkolMise.ZabijVsechny, 1, 0),
			Tutorial("Tutorial 2", Engine.UkolMise.ZabijCast, 2, 1)
		};
		#endregion

		#region Achievmenty
		// The name list fixes the length and index of all four achievement arrays below. A name
		// added here automatically gets both IDs and a sound slot.
		string[] jmena = {"Rookie Sniper", "Marksman", "Deadeye", "Headhunter", "Skull Collector", "First Aid",
			"Medic", "Fully Equipped", "Armored", "First Mission", "Veteran", "Legend"};
		az.achievmentyJmena = jmena;
		az.androidID = new string[jmena.Length];
		az.appleID = new string[jmena.Length];
		az.zvukKonkretniAchievmentu = new AudioClip[jmena.Length];
		for (int i = 0; i < jmena.Length; i++) {
			// Example: "Rookie Sniper" becomes "rookie_sniper", which gives the Apple ID
			// "sniper.rookie_sniper". The Android ID uses the same suffix after its own prefix.
			string id = jmena[i].ToLower().Replace(" ", "_");
			az.androidID[i] = "CgkIach_" + id;
			az.appleID[i] = "sniper." + id;
			// Per-achievement sounds are looked up by index, "Achievment 0" through "Achievment
			// 11" for these twelve names. The general sound set after the loop has no number.
			az.zvukKonkretniAchievmentu[i] = Sestav.Zvuk("Achievment " + i);
		}
		az.zvukObecnyAchievmentu = Sestav.Zvuk("Achievment");

		// popup achievmentu je na vlastnim platne, aby byl videt v kazde scene
		Canvas platno = Sestav.Platno("Achievment Platno");
		// DontDestroy goes on the canvas rather than on the popup, so the popup is carried along
		// as a child of the surviving canvas.
		platno.gameObject.AddComponent<DontDestroy>();
		Image popup = Sestav.Obrazek("Achievment", platno.transform);
		az.achievmentGameObject = popup.gameObject;
		az.achievmentText = Sestav.Text("Achievment Text", popup.transform, "");
		az.achievmentAnimator = Sestav.Animator(popup.gameObject);
		az.achievmentAnimatorTrigger = "Zobraz";
		#endregion

		// hudba
		GameObject hudba = Sestav.Objekt("Hudba", null);
		hudba.tag = "System";
		AudioSource au = hudba.AddComponent<AudioSource>();
		au.clip = Sestav.Zvuk("Hudba");
		// AudioSource plays on awake by default, so the looping music starts as soon as the object
		// becomes active.
		au.loop = true;			// playOnAwake
		hudba.AddComponent<DontDestroy>();

		#region Reklamy
		GameObject reklamy = Sestav.Objekt("Reklamy", null);
		ReklamaManager rm = reklamy.AddComponent<ReklamaManager>();
		// "Init" is the only scene name given to ReklamaManager as one without ads.
		rm.nazvyScenBezReklamy = new string[] {"Init"};
		// The three rewarded-ad providers are given in this order. The menu's first reward button
		// calls ZobrazRewardReklamu on this manager.
		rm.rewardReklama = new ReklamaManager.RewardReklama[] {ReklamaManager.RewardReklama.Applovin,
			ReklamaManager.RewardReklama.Chartboost, ReklamaManager.RewardReklama.Vungle};
		// Three Reklama components sit on the same object, one per provider. Only the second sets
		// jakCastoZobrazovat, to 2; the other two keep the component's default.
		reklamy.AddComponent<Reklama>().jakaReklama = Reklama.JakaReklama.AdMob;
		Reklama chartboost = reklamy.AddComponent<Reklama>();
		chartboost.jakaReklama = Reklama.JakaReklama.Chartboost;
		chartboost.jakCastoZobrazovat = 2;
		reklamy.AddComponent<Reklama>().jakaReklama = Reklama.JakaReklama.AdBuddiz;
		reklamy.AddComponent<DontDestroy>();

		GameObject appLovin = Sestav.Objekt("AppLovin", null);
		appLovin.AddComponent<AppLovin_moje>().ID = "kR7q2sniperApplovinKey";
		#endregion

		#region Socialni site
		GameObject socialni = Sestav.Objekt("Socialni", null);
		GPlay_moje gplay = socialni.AddComponent<GPlay_moje>();
		gplay.autoPrihlaseni = GPlay_moje.AutoPrihlaseni.Start;
		gplay.vynutPoslaniPriZobrazeni = true;
		// The Google Play score arrays are parallel with a single entry each, so 0 is the only
		// leaderboard index. The menu's score buttons pass exactly 0. Both social components read
		// the same "pocetZabitych" score variable.
		gplay.idTabulkySkore = new string[] {"CgkIpocetZabitych"};
		gplay.promennaSkore = new string[] {"pocetZabitych"};
		gplay.pocetDesetinnychMist = new GPlay_moje.PocetDesetinnychMist[] {GPlay_moje.PocetDesetinnychMist.Zadne};
		gplay.promennaJeCas = new bool[] {false};
		gplay.maximalniSkore = new int[] {0};

		// The Game Center component gets the same sign-in and score settings, but no promennaJeCas
		// or maximalniSkore arrays.
		GameCenter_moje gc = socialni.AddComponent<GameCenter_moje>();
		gc.autoPrihlaseni = GameCenter_moje.AutoPrihlaseni.Start;
		gc.vynutPoslaniPriZobrazeni = true;
		gc.idTabulkySkore = new string[] {"sniper.pocetZabitych"};
		gc.promennaSkore = new string[] {"pocetZabitych"};
		gc.pocetDesetinnychMist = new GameCenter_moje.PocetDesetinnychMist[] {GameCenter_moje.PocetDesetinnychMist.Zadne};
		socialni.AddComponent<DontDestroy>();
		#endregion

		// DoMenu is created after every manager above, so all of them already exist when its
		// component is added.
		Sestav.Objekt("DoMenu", null).AddComponent<DoMenu>();
	}

	// prefab mise: Engine si pres RequireComponent prida EnginePopisky, EngineZabijeniVrade a EngineEnemy
	static Engine Mise (string jmeno, Engine.UkolMise ukol, int spawnu, int potreba, int odmena) {
		// Each mission is a separate prefab object from EngineHost.Prefab, and its settings are
		// stored on that object. Every mission starts with the generic enemy type and
		// jakCastoMenimChovani 3, which callers may overwrite afterwards.
		GameObject go = EngineHost.Prefab(jmeno);
		Engine e = go.AddComponent<Engine>();
		e.ukolMise = ukol;
		e.pocetPotrebnychZabiti = potreba;
		e.rewardNormal = odmena;
		e.typEnemyho = Enemy.TypEnemy.Obecny;
		EngineEnemy ee = go.GetComponent<EngineEnemy>();
		ee.pocetSpawnu = spawnu;
		ee.jakCastoMenimChovani = 3;
		return e;
	}

	static GameObject Tutorial (string jmeno, Engine.UkolMise ukol, int spawnu, int potreba) {
		// A tutorial is a mission with reward 0 and nesmrtelnost on. Its jakCastoMenimChovani of 0
		// replaces the 3 set in Mise.
		Engine e = Mise(jmeno, ukol, spawnu, potreba, 0);
		e.nesmrtelnost = true;
		e.GetComponent<EngineEnemy>().jakCastoMenimChovani = 0;		// v tutorialu enemaci neutoci
		return e.gameObject;
	}

	static List<GameObject> VsechnyMise () {
		List<GameObject> l = new List<GameObject>();
		// The officer type replaces the generic enemy from Mise, and killing the wrong enemy ends
		// this mission.
		Engine e = Mise("Mise ZabijKonkretnihoEnemyho", Engine.UkolMise.ZabijKonkretnihoEnemyho, 4, 1, 60);
		e.typEnemyho = Enemy.TypEnemy.Officer;
		e.zabitiNespravnehoUkonciMisi = true;
		e.rewardGold = 1;
		l.Add(e.gameObject);

		// "StartPozice 2" must match the name of a start position built by ScenaLevel.StartPozice.
		e = Mise("Mise NajdiKonkretnihoEnemyho", Engine.UkolMise.NajdiKonkretnihoEnemyho, 5, 0, 40);
		e.typEnemyho = Enemy.TypEnemy.B;
		e.vynutPozici = true;
		e.vynucenaPozice = "StartPozice 2";
		e.rewardVrtulnik = 1;
		l.Add(e.gameObject);

		e = Mise("Mise ZabijVsechny", Engine.UkolMise.ZabijVsechny, 3, 0, 50);
		e.GetComponent<EngineEnemy>().extraSpawny = 2;
		e.rewardVrtulnik = 1;
		l.Add(e.gameObject);

		// This mission has a spawn count of 0; the required kill order A, B, C comes from
		// typEnemyhoPoradi.
		e = Mise("Mise ZabijPoporade", Engine.UkolMise.ZabijPoporade, 0, 0, 80);
		e.typEnemyhoPoradi = new Enemy.TypEnemy[] {Enemy.TypEnemy.A, Enemy.TypEnemy.B, Enemy.TypEnemy.C};
		e.rewardGold = 2;
		l.Add(e.gameObject);

		// Only this mission and the breath mission below set wind values; the others keep Engine's
		// defaults.
		e = Mise("Mise ZabijCast", Engine.UkolMise.ZabijCast, 4, 2, 40);
		e.extraPotrebnychZabiti = 1;
		e.silaVetru = 2;
		e.jakCastoMenitVitr = 5;
		l.Add(e.gameObject);

		e = Mise("Mise ZabijMirenou", Engine.UkolMise.ZabijMirenou, 4, 2, 70);
		e.rewardGold = 1;
		l.Add(e.gameObject);

		e = Mise("Mise ZabijsNadechem", Engine.UkolMise.ZabijsNadechem, 4, 2, 60);
		e.silaVetru = 1;
		e.jakCastoMenitVitr = 4;
		l.Add(e.gameObject);

		e = Mise("Mise ZabijHeadshotem", Engine.UkolMise.ZabijHeadshotem, 5, 3, 90);
		e.rewardGold = 1;
		e.rewardVrtulnik = 1;
		l.Add(e.gameObject);

		l.Add(Mise("Mise ZabijLimb", Engine.UkolMise.ZabijLimb, 3, 2, 60).gameObject);

		e = Mise("Mise ZabijBody", Engine.UkolMise.ZabijBody, 3, 0, 50);
		e.zakazNadech = true;
		l.Add(e.gameObject);

		// The timed mission reuses the kill-all task. It differs by miseOmezenaCasem with
		// casNaMisi 60 and has the highest normal reward, 100.
		e = Mise("Mise Na Cas", Engine.UkolMise.ZabijVsechny, 3, 0, 100);
		e.miseOmezenaCasem = true;
		e.casNaMisi = 60;
		e.rewardGold = 2;
		l.Add(e.gameObject);
		return l;
	}
}
