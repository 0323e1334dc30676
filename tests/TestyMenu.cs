/*
 * Testy uloh scen Init a Menu: kazda uloha jednim kratkym testem pres prikazy startu, pak pravidla,
 * vetve a chybove cesty, na kterych ulohy stoji.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Most helpers restart the game with Prostredi.Spust. Spust saves PlayerPrefs, clears the game's
/// static fields and loads the first scene again, so values a test writes are read as on a new
/// launch.
/// </summary>
public class TestyMenu {

	// druhe spusteni po dohranych tutorialech: menu ukazuje vse
	static Prostredi PoTutorialu (int penize = 100, int gold = 5) {
		// The first launch creates the saved defaults. Then the tutorials are marked done and the
		// money is set, and the restart makes Menu read these values.
		Prostredi p = new Prostredi();
		PlayerPrefs.SetInt("tutorialIndex", -1);
		EncryptedPlayerPrefs.SetInt("menaNormalni", penize);
		EncryptedPlayerPrefs.SetInt("menaGold", gold);
		Znovu(p);
		return p;
	}

	// dalsi spusteni hry (co test nastavil, hra pri ukonceni ulozi)
	static void Znovu (Prostredi p, RuntimePlatform platforma = RuntimePlatform.Android, bool internet = true) {
		p.Spust(platforma, internet);
	}

	/// <summary>
	/// After the tutorials, Fight is expected to open the upgrade screen in Menu instead of loading
	/// Level.
	/// </summary>
	static Prostredi VUpgradu (int penize = 100, int gold = 5) {
		Prostredi p = PoTutorialu(penize, gold);
		p.Prikaz("tap Fight");
		return p;
	}

	static string Dialog () {
		// This throws when no active Dialog Text object exists, so it is only called after an
		// action expected to open a dialog.
		return GameObject.Find("Dialog Text").GetComponent<Text>().text;
	}

	static void BezChyb () {
		Assert.Empty(EngineHost.Errors);
	}

	static void Posun (string klic, double sekund) {
		// A negative sekund value puts the time in the past, so a waiting deadline is already due.
		// The string uses the current culture, the same format Convert.ToDateTime reads back.
		EncryptedPlayerPrefs.SetString(klic, DateTime.Now.AddSeconds(sekund).ToString());
	}

	#region Ulohy

	[Fact]
	public void PrvniSpusteniUlozeniHodnotADruheSpusteni () {
		using Prostredi p = new Prostredi();
		string s = p.Prikaz("screen");
		Assert.Contains("== Menu ==", s);
		Assert.Contains("Mena Normalni: 100", s);
		Assert.Contains("Mena Gold: 5", s);
		Assert.NotNull(GameObject.FindWithTag("MissionManager"));
		Assert.Equal(100f, EncryptedPlayerPrefs.GetFloat("zivoty1"));
		Assert.Equal(100f, EncryptedPlayerPrefs.GetFloat("zivoty2"));
		Assert.Equal(3f, EncryptedPlayerPrefs.GetFloat("breath"));
		Assert.Equal(30f, EncryptedPlayerPrefs.GetFloat("thermal"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("Zbran0"));
		Assert.Equal(3f, EncryptedPlayerPrefs.GetFloat("clipsize"));
		Assert.Equal(50, PlayerPrefs.GetInt("nastaveniCitlivost"));
		Assert.Contains("Kvalita: MEDIUM", s);

		// Sensitivity goes from 50 to 60 and the money is set to 260. Both are expected to survive
		// the restart.
		p.Prikaz("tap Citlivost +");
		EncryptedPlayerPrefs.SetInt("menaNormalni", 260);
		Znovu(p);
		s = p.Prikaz("screen");
		Assert.Contains("Mena Normalni: 260", s);
		Assert.Contains("Citlivost: 60", s);
		BezChyb();
	}

	[Fact]
	public void FightHrajeTutorialPakOteviraUpgrade () {
		using Prostredi p = new Prostredi();
		MissionManager mm = GameObject.FindWithTag("MissionManager").GetComponent<MissionManager>();
		p.Prikaz("tap Fight");
		Assert.Equal("Level", Application.loadedLevelName);
		Assert.Same(mm.miseTutorialy[0], mm.miseAktualni);

		// Once tutorials are marked done, the same Fight tap is expected to stay in Menu and show
		// the upgrade buttons.
		PlayerPrefs.SetInt("tutorialIndex", -1);
		Znovu(p);
		p.Prikaz("tap Fight");
		string s = p.Prikaz("screen");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Contains("[Button Armor 1p]", s);
		Assert.DoesNotContain("[Fight]", s);
		BezChyb();
	}

	[Fact]
	public void CitlivostAKvalita () {
		using Prostredi p = new Prostredi();
		// Seven steps of 10 from 50 would give 120, but the value is expected to stop at 100.
		for (int i = 0; i < 7; i++) p.Prikaz("tap Citlivost +");
		Assert.Contains("Citlivost: 100", p.Prikaz("screen"));
		Assert.Equal(100, PlayerPrefs.GetInt("nastaveniCitlivost"));
		// Two taps from MEDIUM are expected to reach HIGH, which is level 2. Four minus taps then
		// go down to LOW, stored as 0.
		p.Prikaz("tap Kvalita +");
		p.Prikaz("tap Kvalita +");
		Assert.Contains("Kvalita: HIGH", p.Prikaz("screen"));
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		for (int i = 0; i < 4; i++) p.Prikaz("tap Kvalita -");
		Assert.Contains("Kvalita: LOW", p.Prikaz("screen"));
		Assert.Equal(0, PlayerPrefs.GetInt("kvalita"));
		BezChyb();
	}

	[Fact]
	public void UpgradeZaPenizeSOdpoctem () {
		using Prostredi p = VUpgradu();
		p.Prikaz("tap Button Armor 1p");
		string s = p.Prikaz("screen");
		Assert.Contains("Popisek: ARMOR", s);
		Assert.Contains("Puvodni: 0", s);
		Assert.Contains("Budouci: 10", s);
		Assert.Contains("Cena Normalni: 50", s);
		Assert.Contains("Cas: 00:10", s);
		// Paying with money takes 50 of the 100 at once, but armor stays at 0 until the ten-second
		// countdown ends.
		p.Prikaz("tap Kup Normalni");
		Assert.Equal(50, EncryptedPlayerPrefs.GetInt("menaNormalni"));
		Assert.Contains("Mena Normalni: 50", p.Prikaz("screen"));
		Assert.Equal(0f, EncryptedPlayerPrefs.GetFloat("armor1"));
		Assert.Matches("Cas: 00:(09|10)", p.Prikaz("screen"));

		// odpocet vyprsi
		Posun("armor1_dokonceniNakupuCas", -1);
		p.Prikaz("wait 1.5");
		Assert.Equal(10f, EncryptedPlayerPrefs.GetFloat("armor1"));
		p.Prikaz("wait 4");
		p.Prikaz("tap Button Armor 1p");
		s = p.Prikaz("screen");
		Assert.Contains("Hodnota: 10", s);
		Assert.Contains("Cena Normalni: 100", s);
		Assert.Contains("Cas: 00:20", s);
		BezChyb();
	}

	[Fact]
	public void UpgradeZaGold () {
		using Prostredi p = VUpgradu();
		p.Prikaz("tap Button Armor 1p");
		// Paying with gold applies armor 10 at once and takes 2 of the 5 gold.
		p.Prikaz("tap Kup Gold");
		Assert.Equal(10f, EncryptedPlayerPrefs.GetFloat("armor1"));
		Assert.Equal(3, EncryptedPlayerPrefs.GetInt("menaGold"));
		Assert.Contains("Hodnota: 10", p.Prikaz("screen"));

		// cenu supportu urcuje pocet koupeni (ShopCenaPodleNeceho)
		p.Prikaz("wait 4");
		// The support price grows with each purchase: the first costs 1 gold, leaving 2 of 3, and
		// the next is expected to cost 2.
		p.Prikaz("tap Button Support 2p");
		Assert.Contains("Cena Gold: 1", p.Prikaz("screen"));
		p.Prikaz("tap Kup Gold");
		Assert.Equal(1f, EncryptedPlayerPrefs.GetFloat("support"));
		Assert.Equal(2, EncryptedPlayerPrefs.GetInt("menaGold"));
		p.Prikaz("wait 4");
		p.Prikaz("tap Button Support 2p");
		Assert.Contains("Cena Gold: 2", p.Prikaz("screen"));
		BezChyb();
	}

	[Fact]
	public void ZbraneProchazeniKoupeVyber () {
		using Prostredi p = VUpgradu(100, 12);
		p.Prikaz("tap Zbran >");
		string s = p.Prikaz("screen");
		Assert.Contains("Nazev Zbrane: Hunter", s);
		Assert.Contains("LOCKED", s);
		Assert.DoesNotContain("[Vyber Misi]", s);

		p.Prikaz("tap Zbrane");
		// Buying weapon 1 takes 10 of the 12 gold, selects it and copies its zoom, magazine size
		// and fire rate into the general keys. Choosing weapon 0 copies its values back.
		p.Prikaz("tap Koupit Zbran1");
		Assert.Equal(2, EncryptedPlayerPrefs.GetInt("menaGold"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("nastavenaZbran"));
		Assert.Equal(6f, EncryptedPlayerPrefs.GetFloat("zoom"));
		Assert.Equal(5f, EncryptedPlayerPrefs.GetFloat("clipsize"));
		Assert.Equal(1.6f, EncryptedPlayerPrefs.GetFloat("firerate"));

		p.Prikaz("tap Vybrat Zbran0");
		s = p.Prikaz("screen");
		Assert.Contains("Nazev Zbrane: Scout", s);
		Assert.Contains("[Vyber Misi]", s);
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("nastavenaZbran"));
		Assert.Equal(4f, EncryptedPlayerPrefs.GetFloat("zoom"));
		Assert.Equal(3f, EncryptedPlayerPrefs.GetFloat("clipsize"));
		BezChyb();
	}

	[Fact]
	public void VyberMiseKartyAHrani () {
		using Prostredi p = VUpgradu();
		p.Prikaz("tap Vyber Misi");
		MissionManager mm = GameObject.FindWithTag("MissionManager").GetComponent<MissionManager>();
		// Three distinct missions are expected to be drawn. Each card shows its mission's
		// description, and card 2 starts the second drawn mission.
		Assert.Equal(3, mm.vylosovanaMise.Count);
		Assert.Equal(3, new System.Collections.Generic.HashSet<GameObject>(mm.vylosovanaMise).Count);
		Assert.True(mm.extraReward);		// bez splnenych misi je extra odmena jista
		string s = p.Prikaz("screen");
		foreach (GameObject mise in mm.vylosovanaMise) {
			Assert.Contains("Popis: " + mise.GetComponent<EnginePopisky>().NastavSpravnyPopisek(), s);
		}
		p.Prikaz("tap Hrat 2");
		Assert.Equal("Level", Application.loadedLevelName);
		Assert.Same(mm.vylosovanaMise[1], mm.miseAktualni);
		BezChyb();
	}

	[Fact]
	public void DoplnovaniZivotuIMimoHru () {
		using Prostredi p = new Prostredi();
		EncryptedPlayerPrefs.SetFloat("zivoty1", 90);
		// With life at 90 and the last refill 210 s ago, the restart is expected to add 4 points
		// and show about 5:30 until the next refill.
		Posun("kdyPridatDalsiZivoty", -210);
		Znovu(p);
		Assert.Equal(94f, EncryptedPlayerPrefs.GetFloat("zivoty1"));
		string s = p.Prikaz("screen");
		Assert.Contains("Zivoty Hlavniho: 94", s);
		Assert.Matches("Cas Hlavniho: 05:(29|30)", s);
		Assert.DoesNotContain("Cas Pomocneho", s);
		Assert.Equal(94f, GameObject.Find("Main Camera").GetComponent<PrvniSpusteni>().zivoty1.hodnota);
		BezChyb();
	}

	[Fact]
	public void AchievmentyPriVstupuAPoNakupu () {
		using Prostredi p = PoTutorialu(500);
		// 25 kills are expected to unlock ROOKIE SNIPER on restart and report it. The report text
		// is read from Vypsano because it comes from the launch.
		EncryptedPlayerPrefs.SetInt("pocetZabitych", 25);
		Znovu(p);
		p.Prikaz("wait 1");
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("ROOKIE SNIPER"));
		Assert.Contains("Achievment Text: Rookie Sniper", p.Prikaz("screen"));
		Assert.Contains("Social: achievement CgkIach_rookie_sniper reported", p.Vypsano);

		p.Prikaz("tap Fight");
		p.Prikaz("tap Button Armor 1p");
		p.Prikaz("tap Kup Normalni");
		p.Prikaz("tap Button Armor 2p");
		string s = p.Prikaz("tap Kup Normalni");
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("ARMORED"));
		Assert.Contains("Achievment Text: Armored", p.Prikaz("screen"));
		// The report may come during the tap or up to a second later, so both outputs are searched
		// together.
		Assert.Contains("CgkIach_armored reported", s + p.Prikaz("wait 1"));
		BezChyb();
	}

	[Fact]
	public void RewardVideoPostupneSitemi () {
		using Prostredi p = PoTutorialu();
		AudioSource hudba = GameObject.FindWithTag("System").GetComponent<AudioSource>();
		// The first reward is expected to stop and restart the music and add 100 money. Each
		// further tap of the same button falls through to another source, and the fourth tap finds
		// none and opens the dialog.
		string s = p.Prikaz("tap Reward AppLovin") + p.Prikaz("wait 0.2");
		Assert.Contains("Zastavuji hudbu", s);
		Assert.Contains("Poustim hudbu", s);
		Assert.True(hudba.isPlaying);
		Assert.Equal(200, EncryptedPlayerPrefs.GetInt("menaNormalni"));
		Assert.Contains("Mena Normalni: 200", p.Prikaz("screen"));
		Assert.Contains("Chartboost: rewarded video shown", p.Prikaz("tap Reward AppLovin"));
		Assert.Contains("REWARD: Vungle", p.Prikaz("tap Reward AppLovin"));
		p.Prikaz("tap Reward AppLovin");
		Assert.Equal("REWARDED VIDEO IS\nNOT AVAILABLE NOW", Dialog());
		Assert.Contains("Chartboost: rewarded video shown", p.Prikaz("tap Reward Chartboost"));
		BezChyb();
	}

	[Fact]
	public void ReklamyMeziScenami () {
		using Prostredi p = new Prostredi();
		// The first launch counts as 1 and caches only one kind of ad. Fight counts 2 and caches
		// an interstitial, which Continue then shows.
		Assert.Equal(1, PlayerPrefs.GetInt("reklamaPocetSpusteni"));
		Assert.Contains("Reklama cache AdBuddiz", p.Vypsano);
		Assert.DoesNotContain("Chartboost: interstitial cached", p.Vypsano);
		string s = p.Prikaz("tap Fight");
		Assert.Equal(2, PlayerPrefs.GetInt("reklamaPocetSpusteni"));
		Assert.Contains("Chartboost: interstitial cached", s);
		p.Prikaz("wait 0.5");
		// IngameUI.Continue is called directly instead of through a tap.
		UnityEngine.Object.FindObjectOfType<IngameUI>().Continue();
		Assert.Contains("Chartboost: interstitial shown", p.Vypsano);
		BezChyb();
	}

	[Fact]
	public void GooglePlay () {
		using Prostredi p = PoTutorialu();
		// With internet the launch logs in by itself. The score tap reports 42 and then shows that
		// leaderboard.
		Assert.Contains("Prihlaseni hotovo", p.Vypsano);
		Assert.Equal(1, PlayerPrefs.GetInt("autologinGPlus"));
		EncryptedPlayerPrefs.SetInt("pocetZabitych", 42);
		string s = p.Prikaz("tap GPlay Skore");
		Assert.Contains("Social: score 42 reported to leaderboard CgkIpocetZabitych", s);
		Assert.Contains("Social: showing leaderboard CgkIpocetZabitych", s);
		Assert.Contains("Social: showing leaderboards", p.Prikaz("tap GPlay Vsechna"));
		Assert.Contains("Social: showing achievements", p.Prikaz("tap GPlay Achievmenty"));
		Assert.DoesNotContain("[GameCenter", p.Prikaz("screen"));

		// bez internetu se prihlaseni nezdari a nic se nezobrazi
		Znovu(p, RuntimePlatform.Android, false);
		// Offline, the wait of 21 s is expected to go past the point where the login is abandoned,
		// so nothing is shown or reported.
		s = p.Prikaz("tap GPlay Skore") + p.Prikaz("wait 21");
		Assert.Contains("Prihlaseni se nezdarilo", s);
		Assert.Contains("Nemohl jsem se dlouho prihlasit, prerusuji", s);
		Assert.DoesNotContain("Social: showing", s);
		Assert.DoesNotContain("reported", s);
		BezChyb();
	}

	[Fact]
	public void GameCenterNaIphonu () {
		using Prostredi p = PoTutorialu();
		EncryptedPlayerPrefs.SetInt("pocetZabitych", 27);
		// The restart as IPhonePlayer is expected to log in to the other service, report the score
		// of 27 and send the rookie achievement.
		Znovu(p, RuntimePlatform.IPhonePlayer);
		p.Prikaz("wait 1");
		Assert.Contains("Authentication successful", p.Vypsano);
		Assert.Contains("Social: score 27 reported to leaderboard sniper.pocetZabitych", p.Vypsano);
		Assert.Contains("Achievement sniper.rookie_sniper Apple poslan", p.Vypsano);
		string s = p.Prikaz("screen");
		Assert.DoesNotContain("[GPlay", s);
		Assert.Contains("Social: showing leaderboard sniper.pocetZabitych", p.Prikaz("tap GameCenter Skore"));
		Assert.Contains("Social: showing leaderboards", p.Prikaz("tap GameCenter Vsechna"));
		Assert.Contains("Social: showing achievements", p.Prikaz("tap GameCenter Achievmenty"));
		BezChyb();
	}

	[Fact]
	public void EveryplayPrepinacANahravani () {
		using Prostredi p = PoTutorialu();
		Toggle t = GameObject.Find("Everyplay").GetComponent<Toggle>();
		Assert.Contains("Everyplay: OFF", p.Prikaz("screen"));
		// Turning the toggle on stores 1 and colours it red. tutorialIndex is then set to 0 so
		// that Fight enters Level and recording starts.
		p.Prikaz("toggle Everyplay");
		Assert.Equal(1, PlayerPrefs.GetInt("everyplay"));
		Assert.Equal(Color.red, t.colors.normalColor);
		PlayerPrefs.SetInt("tutorialIndex", 0);
		Znovu(p);
		Assert.Equal(1, PlayerPrefs.GetInt("everyplay"));
		Assert.Contains("Everyplay: recording started", p.Prikaz("tap Fight"));
		p.Prikaz("wait 0.5");
		Assert.Contains("Everyplay: recording paused", p.Prikaz("tap Pauza"));
		EncryptedPlayerPrefs.SetInt("pocetZabitych", 12);
		string s = p.Prikaz("tap Sdilet Video");
		Assert.Contains("Everyplay: recording stopped", s);
		// The replay is expected to carry pocetZabitych, which was set to 12 just before the share
		// tap.
		Assert.Contains("Everyplay: playing last recording (level=12)", s);
		Assert.Contains("Everyplay: recording started", p.Prikaz("tap Pokracovat"));
		p.Prikaz("tap Pauza");
		Assert.Contains("Everyplay: recording stopped", p.Prikaz("tap Quit"));
		PlayerPrefs.SetInt("tutorialIndex", -1);
		Znovu(p);
		Assert.Contains("Everyplay: ON", p.Prikaz("screen"));
		p.Prikaz("toggle Everyplay");
		Assert.Equal(0, PlayerPrefs.GetInt("everyplay"));
		Assert.Equal(Color.white, GameObject.Find("Everyplay").GetComponent<Toggle>().colors.normalColor);
		// With the toggle off, none of these paths into a mission is expected to start recording.
		Assert.DoesNotContain("Everyplay: recording", p.Prikaz("tap Fight") + p.Prikaz("tap Vyber Misi") + p.Prikaz("tap Hrat 1"));
		BezChyb();
	}

	#endregion

	#region Pravidla a vetve

	[Fact]
	public void MimoTelefonZustavaInit () {
		using Prostredi p = new Prostredi(RuntimePlatform.WindowsPlayer, true);
		Assert.Equal("Init", Application.loadedLevelName);
		Assert.Null(GameObject.Find("DoMenu"));
		Assert.NotNull(GameObject.FindWithTag("MissionManager"));
		Assert.Equal(0, PlayerPrefs.GetInt("prvniSpusteni"));
	}

	[Fact]
	public void UpgradeOdmitnutiANedokoncenyPoRestartu () {
		using Prostredi p = VUpgradu(40, 0);
		p.Prikaz("tap Button Zivoty 1p");
		Assert.Equal("YOU HAVE MAXIMUM UPGRADE", Dialog());
		p.Prikaz("tap Button Armor 1p");
		p.Prikaz("tap Kup Normalni");
		Assert.Equal("YOU DON`T HAVE ENOUGH MONEY", Dialog());
		p.Prikaz("tap Kup Gold");
		Assert.Equal("YOU DON`T HAVE ENOUGH GOLD", Dialog());
		Assert.Equal(40, EncryptedPlayerPrefs.GetInt("menaNormalni"));
		Assert.Equal(0f, EncryptedPlayerPrefs.GetFloat("armor1"));
		p.Prikaz("tap Button Breath 1p");
		p.Prikaz("tap Kup Normalni");
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("menaNormalni"));

		// cekajici upgrade prezije restart a dokonci se, az je cas
		Znovu(p);
		p.Prikaz("tap Fight");
		p.Prikaz("tap Button Breath 1p");
		Assert.Equal("PREVIOUS UPGRADE IS NOT READY ELSE", Dialog());
		Assert.Equal(3f, EncryptedPlayerPrefs.GetFloat("breath"));
		Posun("breath_dokonceniNakupuCas", -1);
		p.Prikaz("wait 1");
		Assert.Equal(4f, EncryptedPlayerPrefs.GetFloat("breath"));

		p.Prikaz("tap Zbran >");
		p.Prikaz("tap Button Zoom");
		Assert.Equal("YOU HAVE TO BUY THIS WEAPON FOR UPGRADE", Dialog());
		BezChyb();
	}

	[Fact]
	public void NizsiHodnotaJeLepsiUTermovizeAKadence () {
		using Prostredi p = VUpgradu();
		// For thermal vision and fire rate a lower value is better. The next steps go 30 to 25 and
		// 2 to 1.8, and a thermal value of 10 is expected to count as the maximum.
		p.Prikaz("tap Button Thermal 2p");
		string s = p.Prikaz("screen");
		Assert.Contains("Puvodni: 30", s);
		Assert.Contains("Budouci: 25", s);
		p.Prikaz("tap Kup Gold");
		Assert.Equal(25f, EncryptedPlayerPrefs.GetFloat("thermal"));
		Assert.Contains("Progress: 25 %", p.Prikaz("screen"));
		p.Prikaz("tap Button Firerate");
		s = p.Prikaz("screen");
		Assert.Contains("Puvodni: 2", s);
		Assert.Contains("Budouci: 1.8", s);

		EncryptedPlayerPrefs.SetFloat("thermal", 10);
		Znovu(p);
		p.Prikaz("tap Fight");
		p.Prikaz("tap Button Thermal 2p");
		Assert.Equal("YOU HAVE MAXIMUM UPGRADE", Dialog());
	}

	[Fact]
	public void MenaPodleUrovneUpgradu () {
		using Prostredi p = PoTutorialu();
		// With armor at 40, the armor button is expected to be on its last level. That level is
		// sold only for gold, at 32.
		EncryptedPlayerPrefs.SetFloat("armor1", 40);
		Znovu(p);
		p.Prikaz("tap Fight");
		p.Prikaz("tap Button Breath 1p");		// prvni upgrade dechu jen za penize
		string s = p.Prikaz("screen");
		Assert.Contains("[Kup Normalni]", s);
		Assert.DoesNotContain("[Kup Gold]", s);
		p.Prikaz("wait 4");
		p.Prikaz("tap Button Support 2p");		// support jen za gold
		s = p.Prikaz("wait 4") + p.Prikaz("screen");
		Assert.DoesNotContain("[Kup Normalni]", s);
		Assert.Contains("[Kup Gold]", s);
		p.Prikaz("wait 4");
		p.Prikaz("tap Button Armor 1p");		// posledni upgrade armoru jen za gold
		s = p.Prikaz("wait 4") + p.Prikaz("screen");
		Assert.DoesNotContain("[Kup Normalni]", s);
		Assert.Contains("Cena Gold: 32", s);
	}

	[Fact]
	public void ParametryMaJenVybranaKoupenaZbran () {
		using Prostredi p = VUpgradu();
		p.Prikaz("tap Zbran <");
		Assert.Contains("Nazev Zbrane: Scout", p.Prikaz("screen"));
		p.Prikaz("tap Button Zoom");
		// Scout is the selected weapon, so its zoom upgrade is written both to zoom_Zbran0 and to
		// the general zoom key.
		p.Prikaz("tap Kup Gold");
		Assert.Equal(5f, EncryptedPlayerPrefs.GetFloat("zoom_Zbran0"));
		Assert.Equal(5f, EncryptedPlayerPrefs.GetFloat("zoom"));

		// Browsing to the next weapon shows its 6x but keeps both the selected weapon and the
		// general zoom unchanged.
		p.Prikaz("tap Zbran >");
		Assert.Contains("Hodnota: 6x", p.Prikaz("screen"));
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("nastavenaZbran"));
		Assert.Equal(5f, EncryptedPlayerPrefs.GetFloat("zoom"));
		p.Prikaz("tap Zbrane");
		p.Prikaz("tap Vybrat Zbran2");			// nekoupena zbran se nevybere
		string s = p.Prikaz("screen");
		Assert.Contains("[Koupit Zbran2]", s);
		Assert.DoesNotContain("[Koupit Zbran0]", s);
		p.Prikaz("tap Koupit Zbran2");
		Assert.Equal("YOU DON`T HAVE ENOUGH GOLDS", Dialog());
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("Zbran2"));
	}

	[Fact]
	public void ZivotyPomocnehoAzPoHlavnimAPlneBezOdpoctu () {
		using Prostredi p = new Prostredi();
		// 70 s after the last refill, main life is expected to fill from 99 to 100 first, and only
		// then does the helper gain one point, from 50 to 51.
		EncryptedPlayerPrefs.SetFloat("zivoty1", 99);
		EncryptedPlayerPrefs.SetFloat("zivoty2", 50);
		Posun("kdyPridatDalsiZivoty", -70);
		Znovu(p);
		Assert.Equal(100f, EncryptedPlayerPrefs.GetFloat("zivoty1"));
		Assert.Equal(51f, EncryptedPlayerPrefs.GetFloat("zivoty2"));
		string s = p.Prikaz("screen");
		Assert.DoesNotContain("Cas Hlavniho", s);
		Assert.Matches("Cas Pomocneho: 48:(49|50)", s);

		// A full helper is expected to stop its countdown and move the refill stamp to the
		// present, within 5 s.
		EncryptedPlayerPrefs.SetFloat("zivoty2", 100);
		p.Prikaz("wait 1.1");
		Assert.DoesNotContain("Cas Pomocneho", p.Prikaz("screen"));
		TimeSpan odstup = DateTime.Now - Convert.ToDateTime(EncryptedPlayerPrefs.GetString("kdyPridatDalsiZivoty"));
		Assert.InRange(odstup.TotalSeconds, 0, 5);
	}

	[Fact]
	public void MiseOdmitnutaPodDvacetZivotu () {
		using Prostredi p = VUpgradu();
		// At 10 life the mission is refused, and the game is expected to stay in Menu without a
		// loading screen.
		EncryptedPlayerPrefs.SetFloat("zivoty1", 10);
		p.Prikaz("tap Vyber Misi");
		p.Prikaz("tap Hrat 1");
		Assert.Equal("YOU NEED AT LEAST <color=red>20</color> LIFE", Dialog());
		p.Prikaz("wait 0.5");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.DoesNotContain("LOADING", p.Prikaz("screen"));
	}

	[Fact]
	public void AchievmentyPrahyJednouAHlaseniAzPoPrihlaseni () {
		using Prostredi p = PoTutorialu();
		// Offline, 250 kills and one completed mission are expected to unlock MARKSMAN and FIRST
		// MISSION but not DEADEYE, with nothing reported.
		EncryptedPlayerPrefs.SetInt("pocetZabitych", 250);
		EncryptedPlayerPrefs.SetInt("pocetSplnenychMisi", 1);
		Znovu(p, RuntimePlatform.Android, false);	// bez internetu se Google Play samo neprihlasi
		p.Prikaz("wait 2");
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("MARKSMAN"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("FIRST MISSION"));
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("DEADEYE"));
		Assert.DoesNotContain("reported", p.Vypsano);

		// Reachability is changed on the running game without a restart. The achievements tap then
		// logs in and reports both achievements.
		EngineHost.Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;	// internet se vratil
		string s = p.Prikaz("tap GPlay Achievmenty") + p.Prikaz("wait 1");
		Assert.Contains("Nebylo prihlaseno, prihlasuji", s);
		Assert.Contains("achievement CgkIach_marksman reported", s);
		Assert.Contains("achievement CgkIach_first_mission reported", s);
		Assert.Contains("Social: showing achievements", s);

		Znovu(p);
		Assert.Contains("Achievment Marksman byl jiz splnen drive", p.Vypsano);
		Assert.Null(GameObject.Find("Achievment"));
	}

	[Fact]
	public void ReklamyBezReklamAChartboostJednou () {
		using Prostredi p = new Prostredi();
		// With bezReklamy the launch counter still rises to 2, but no interstitial is cached or
		// shown, even after a level.
		EncryptedPlayerPrefs.SetInt("bezReklamy", 1);
		Znovu(p);
		Assert.Equal(2, PlayerPrefs.GetInt("reklamaPocetSpusteni"));
		Assert.DoesNotContain("Chartboost: interstitial", p.Vypsano);
		p.Prikaz("tap Fight");
		p.Prikaz("wait 0.5");
		UnityEngine.Object.FindObjectOfType<IngameUI>().Continue();
		Assert.DoesNotContain("Chartboost: interstitial", p.Vypsano);

		// Chartboost nastaveny jednou: po prvnim zobrazeni uz se necachuje ani nezobrazuje
		EncryptedPlayerPrefs.SetInt("bezReklamy", 0);
		UnityEngine.Object.FindObjectOfType<ReklamaManager>().chartboost.chartboostJednou = true;
		// od marks the current output length, so only text printed during the loop is counted.
		int od = p.Vypsano.Length;
		for (int i = 0; i < 4; i++) {
			p.Prikaz("wait 0.1");
			p.Prikaz("tap Hrat 1");
			p.Prikaz("wait 0.5");
			UnityEngine.Object.FindObjectOfType<IngameUI>().Continue();
		}
		string s = p.Vypsano.Substring(od);
		// The counter reaches 7: 2 after the restart, 3 after Fight, and four more from the Hrat 1
		// taps. With chartboostJednou, only one interstitial is expected to be cached and only one
		// shown.
		Assert.Equal(7, PlayerPrefs.GetInt("reklamaPocetSpusteni"));
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(s, "interstitial cached"));
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(s, "interstitial shown"));
	}

	#endregion
}
