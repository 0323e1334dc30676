// Scena 1 "Menu": hlavni panel s nastavenim, upgrady, zbrane a vyber mise
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public static class ScenaMenu {

	/// <summary>
	/// Holds the purchase popup prefab. It is set before the first Polozka call, because every item
	/// reads it.
	/// </summary>
	static Transform prefabPanelu;

	public static void Postav () {
		// kamera s Menu vznika prvni, aby PrvniSpusteni (v Menu.Awake) ulozilo Zbran0 pred ZbranParametry.Awake
		GameObject kamera = Sestav.Objekt("Main Camera", null);
		kamera.tag = "MainCamera";
		kamera.AddComponent<Camera>();
		Menu menu = kamera.AddComponent<Menu>();
		PrvniSpusteni prvni = kamera.AddComponent<PrvniSpusteni>();
		kamera.AddComponent<KontrolaAchievementu>();

		#region Zbrane
		// Zbran names each child from the parent's current child count, so call order gives
		// "Zbran0", "Zbran1" and "Zbran2".
		Transform parametry = Sestav.Objekt("Parametry Zbrani", null).transform;
		// jmeno, cena zbrane (gold), cena upgradu (penize, gold), min a max: handling, zoom, firerate, clipsize, reloading
		ZbranParametry[] zbrane = {
			Zbran(parametry, "Scout", 0, 30, 1, 0, 0.3f, 4, 8, 1, 2, 3, 6, 2, 4),
			Zbran(parametry, "Hunter", 10, 60, 2, 0.1f, 0.4f, 6, 10, 0.8f, 1.6f, 5, 8, 1.5f, 3),
			Zbran(parametry, "Reaper", 25, 100, 3, 0.2f, 0.5f, 8, 12, 0.6f, 1.2f, 8, 10, 1, 2.5f)
		};
		// PrvniSpusteni gets the same weapon array that the shop and the weapon cards use below.
		prvni.zbranParametry = zbrane;
		#endregion

		Transform platno = Sestav.Platno("Platno").transform;
		GameObject hlavni = Sestav.UI("Hlavni Panel", platno);
		GameObject upgrade = Sestav.UI("Upgrade Panel", platno);
		GameObject zbranePanel = Sestav.UI("Zbrane Panel", platno);
		GameObject spodniLista = Sestav.UI("Spodni Lista", platno);
		GameObject misePanel = Sestav.UI("Mise Panel", platno);
		GameObject loading = Sestav.UI("Loading Panel", platno);
		Sestav.Text("Loading Text", loading.transform, "LOADING...");
		menu.hlavniPanel = hlavni;
		menu.upgradePanel = upgrade;
		menu.zbranePanel = zbranePanel;
		menu.shopSpodniLista = spodniLista;
		menu.misePanel = misePanel;
		menu.loadingPanel = loading;

		#region Horni lista: mena a zivoty
		Transform lista = Sestav.UI("Horni Lista", platno).transform;
		menu.textMenaNormalni = Sestav.Text("Mena Normalni", lista, "0");
		menu.textMenaGold = Sestav.Text("Mena Gold", lista, "0");
		GameObject zivotyGO = Sestav.UI("Zivoty", lista);
		// The menu's Zivoty also gets the two time texts, which the level scene does not assign.
		Zivoty zivoty = zivotyGO.AddComponent<Zivoty>();
		zivoty.textZivotyHlavniho = Sestav.Text("Zivoty Hlavniho", zivotyGO.transform, "");
		zivoty.textCasHlavniho = Sestav.Text("Cas Hlavniho", zivotyGO.transform, "");
		zivoty.textZivotyPomocneho = Sestav.Text("Zivoty Pomocneho", zivotyGO.transform, "");
		zivoty.textCasPomocneho = Sestav.Text("Cas Pomocneho", zivotyGO.transform, "");
		#endregion

		#region Hlavni panel
		Transform h = hlavni.transform;
		Sestav.Tlacitko("Fight", h, menu.Fight);
		Sestav.Tlacitko("Citlivost -", h, () => menu.NastaveniCitlivost(-10));
		menu.textCitlivosti = NastavText(Sestav.Text("Citlivost", h, ""), "nastaveniCitlivost", "");
		Sestav.Tlacitko("Citlivost +", h, () => menu.NastaveniCitlivost(10));
		Sestav.Tlacitko("Kvalita -", h, () => menu.NastavKvalitu(-1));
		menu.textKvality = Sestav.Text("Kvalita", h, "");
		Sestav.Tlacitko("Kvalita +", h, () => menu.NastavKvalitu(1));

		// manazery ze sceny Init zustavaji nactene
		ReklamaManager reklamy = Object.FindObjectOfType<ReklamaManager>();
		GPlay_moje gplay = Object.FindObjectOfType<GPlay_moje>();
		GameCenter_moje gc = Object.FindObjectOfType<GameCenter_moje>();

		GameObject odmeny = Sestav.UI("Odmeny", h);
		// The two reward buttons take different routes: one calls ReklamaManager directly, the
		// other goes through Menu.RewardVideo.
		Sestav.Tlacitko("Reward AppLovin", odmeny.transform, () => reklamy.ZobrazRewardReklamu());
		Sestav.Tlacitko("Reward Chartboost", odmeny.transform, menu.RewardVideo);

		GameObject socialni = Sestav.UI("Socialni", h);
		Transform g = Platforma(socialni.transform, "Google Play", true);
		// Index 0 is the only leaderboard configured in ScenaInit for either platform.
		Sestav.Tlacitko("GPlay Skore", g, () => gplay.ZobrazGooglePlaySkore(0));
		Sestav.Tlacitko("GPlay Vsechna", g, () => gplay.ZobrazGooglePlaySkoreVsechna());
		Sestav.Tlacitko("GPlay Achievmenty", g, () => gplay.ZobrazGooglePlayAchievmenty());
		g = Platforma(socialni.transform, "Game Center", false);
		Sestav.Tlacitko("GameCenter Skore", g, () => gc.ZobrazGameCenterSkore(0));
		Sestav.Tlacitko("GameCenter Vsechna", g, () => gc.ZobrazGameCenterSkoreVsechna());
		Sestav.Tlacitko("GameCenter Achievmenty", g, () => gc.ZobrazGameCenterAchievmenty());

		GameObject everyplay = Sestav.UI("Everyplay", h);
		Sestav.Text("Everyplay Text", everyplay.transform, "RECORD");
		EveryplayToggle et = everyplay.AddComponent<EveryplayToggle>();
		et.toggleEveryplay = everyplay.AddComponent<Toggle>();
		// The listener ignores the new toggle value and calls VypniZapniEveryplay.
		et.toggleEveryplay.onValueChanged.AddListener(b => et.VypniZapniEveryplay());

		// These three groups are handed to Menu to be hidden during the tutorial.
		menu.skryjKdyzJeTutorial = new GameObject[] {odmeny, socialni, everyplay};
		#endregion

		#region Upgrade panel
		// The popup prefab must exist before any Polozka call stores it in panelKupovani.
		prefabPanelu = PridavaniPanelPrefab();
		Transform u = upgrade.transform;
		// Without weapons, the number of steps is round((max - min) / |krok|). Health gives (100 -
		// 0) / 20 = 5 entries in typMeny.
		ShopObecny zivoty1 = Polozka("Button Zivoty 1p", u, "Health", "zivoty1", 0, 100, 20, 20, 1, 1, 30);
		ShopObecny zivoty2 = Polozka("Button Zivoty 2p", u, "Helper health", "zivoty2", 0, 100, 20, 20, 1, 1, 30);
		zivoty.shopObecny = new ShopObecny[] {zivoty1, zivoty2};
		prvni.zivoty1 = zivoty1;
		prvni.zivoty2 = zivoty2;
		// Armor has (50 - 0) / 10 = 5 steps, so index 4 is its last step, priced in gold.
		Polozka("Button Armor 1p", u, "Armor", "armor1", 0, 50, 10, 50, 2, 2, 10).typMeny[4] = ShopObecny.TypMeny.Gold;
		Polozka("Button Armor 2p", u, "Helper armor", "armor2", 0, 50, 10, 50, 2, 2, 10).typMeny[4] = ShopObecny.TypMeny.Gold;
		prvni.breath = Polozka("Button Breath 1p", u, "Breath", "breath", 3, 8, 1, 40, 1, 1.5f, 10);
		// Breath has (8 - 3) / 1 = 5 steps, and the first one is priced in dogtags.
		prvni.breath.typMeny[0] = ShopObecny.TypMeny.Dogtag;
		prvni.breath.postfix = " s";
		// Thermal uses krok -5 between 10 and 30. The absolute value gives (30 - 10) / 5 = 4
		// steps.
		prvni.thermal = Polozka("Button Thermal 2p", u, "Thermal recharge", "thermal", 10, 30, -5, 40, 1, 2, 10);
		prvni.thermal.postfix = " s";

		// support se kupuje jen za gold, cenu urcuje pocet koupeni
		ShopObecny support = Polozka("Button Support 2p", u, "Air strike", "support", 0, 10, 1, 0, 1, 2, 0);
		for (int i = 0; i < support.typMeny.Length; i++) {
			support.typMeny[i] = ShopObecny.TypMeny.Gold;
		}
		support.shopCenaPodleNeceho = support.gameObject.AddComponent<ShopCenaPodleNeceho>();
		support.shopCenaPodleNeceho.nastavGold = true;

		// parametry vybrane zbrane; mezni hodnoty a ceny si polozky ctou ze ZbranParametry
		ShopZbran shopZbran = upgrade.AddComponent<ShopZbran>();
		menu.shopZbran = shopZbran;
		shopZbran.zbranParametry = zbrane;
		// Passing zbrane makes each typMeny array 8 long regardless of min and max, which are 0
		// here.
		shopZbran.shopPolozkaZbran = new ShopObecny[] {
			Polozka("Button Handling", u, "Handling", "handling", 0, 0, 0.1f, 0, 0, 2, 10, zbrane),
			Polozka("Button Zoom", u, "Zoom", "zoom", 0, 0, 1, 0, 0, 2, 10, zbrane),
			Polozka("Button Firerate", u, "Fire rate", "firerate", 0, 0, -0.2f, 0, 0, 2, 10, zbrane),
			Polozka("Button Clipsize", u, "Clip size", "clipsize", 0, 0, 1, 0, 0, 2, 10, zbrane),
			Polozka("Button Reloading", u, "Reloading", "reloading", 0, 0, -0.5f, 0, 0, 2, 10, zbrane)
		};
		// The postfix indexes follow the array order: 1 is zoom, 2 is fire rate and 4 is
		// reloading.
		shopZbran.shopPolozkaZbran[1].postfix = "x";
		shopZbran.shopPolozkaZbran[2].postfix = shopZbran.shopPolozkaZbran[4].postfix = " s";
		Sestav.Tlacitko("Zbran <", u, () => shopZbran.ZmenZbranOffset(-1));
		shopZbran.textNazevZbrane = Sestav.Text("Nazev Zbrane", u, "");
		shopZbran.ikonka = Sestav.RawObrazek("Ikonka Zbrane", u);
		shopZbran.neniKoupenaIkonka = Sestav.Obrazek("Zamceno", u).gameObject;
		Sestav.Text("Zamceno Text", shopZbran.neniKoupenaIkonka.transform, "LOCKED");
		Sestav.Tlacitko("Zbran >", u, () => shopZbran.ZmenZbranOffset(1));
		// The local Tlacitko adds every Aktivuj action to onClick in the given order.
		Tlacitko("Zbrane", u, Aktivuj(upgrade, false), Aktivuj(zbranePanel, true), Aktivuj(spodniLista, true));
		shopZbran.chooseMissionButton = Tlacitko("Vyber Misi", u, Aktivuj(upgrade, false), Aktivuj(misePanel, true)).gameObject;
		Tlacitko("Zpet", u, Aktivuj(upgrade, false), Aktivuj(hlavni, true));
		#endregion

		#region Zbrane panel a spodni lista
		menu.kupZbran = new KupZbran[zbrane.Length];
		for (int i = 0; i < zbrane.Length; i++) {
			// Card names use the GameObject name, giving "Karta Zbran0", not the weapon's
			// jmenoZbrane.
			GameObject karta = Sestav.UI("Karta " + zbrane[i].name, zbranePanel.transform);
			KupZbran k = karta.AddComponent<KupZbran>();
			Transform t = karta.transform;
			k.zbranParametry = zbrane[i];
			k.shopZbran = shopZbran;
			k.textNazevZbrane = Sestav.Text("Nazev", t, "");
			k.textHandling = Sestav.Text("Handling", t, "");
			k.imageHandling = Sestav.Obrazek("Handling Ukazatel", t);
			k.textZoom = Sestav.Text("Zoom", t, "");
			k.imageZoom = Sestav.Obrazek("Zoom Ukazatel", t);
			k.textFirerate = Sestav.Text("Firerate", t, "");
			k.imageFirerate = Sestav.Obrazek("Firerate Ukazatel", t);
			k.textClipsize = Sestav.Text("Clipsize", t, "");
			k.imageClipsize = Sestav.Obrazek("Clipsize Ukazatel", t);
			k.textReloading = Sestav.Text("Reloading", t, "");
			k.imageReloading = Sestav.Obrazek("Reloading Ukazatel", t);
			k.koupeni = Sestav.Tlacitko("Koupit " + zbrane[i].name, t, k.Kup).gameObject;
			k.cena = Sestav.Text("Cena", k.koupeni.transform, "FREE");
			Sestav.Tlacitko("Vybrat " + zbrane[i].name, t, k.NastavZbran);
			menu.kupZbran[i] = k;
		}
		Tlacitko("Zpet", spodniLista.transform, Aktivuj(zbranePanel, false), Aktivuj(spodniLista, false), Aktivuj(upgrade, true));
		#endregion

		#region Mise panel
		// All three mission cards share one texture array here, unlike the level scene, which
		// loads a set per card.
		Texture[] hlavy = {Sestav.Textura("Hlava 1"), Sestav.Textura("Hlava 2"), Sestav.Textura("Hlava 3")};
		for (int i = 1; i <= 3; i++) {
			Transform t = Sestav.UI("Mise " + i, misePanel.transform).transform;
			MissionPlay mp = t.gameObject.AddComponent<MissionPlay>();
			mp.textObtiznost = Sestav.Text("Obtiznost", t, "MISSION " + i);
			mp.textPopis = Sestav.Text("Popis", t, "");
			mp.imageNormal = Sestav.Obrazek("Odmena Normal", t).gameObject;
			mp.textRewardNormal = Sestav.Text("Odmena Normal Text", mp.imageNormal.transform, "");
			mp.imageGold = Sestav.Obrazek("Odmena Gold", t).gameObject;
			mp.textRewardGold = Sestav.Text("Odmena Gold Text", mp.imageGold.transform, "");
			mp.imageVrtulnik = Sestav.Obrazek("Odmena Support", t).gameObject;
			mp.textRewardVrtulnik = Sestav.Text("Odmena Support Text", mp.imageVrtulnik.transform, "");
			mp.obrazekMise = Sestav.RawObrazek("Obrazek Mise", t);
			mp.hlavy = hlavy;
			Sestav.Tlacitko("Hrat " + i, t, mp.PustMisi);
		}
		Tlacitko("Zpet", misePanel.transform, Aktivuj(misePanel, false), Aktivuj(upgrade, true));
		#endregion

		// dialog
		GameObject dialog = Sestav.Obrazek("Dialog", platno).gameObject;
		GUIDialog guiDialog = dialog.AddComponent<GUIDialog>();
		guiDialog.dialogText = Sestav.Text("Dialog Text", dialog.transform, "");
		guiDialog.animator = Sestav.Animator(dialog);

		// panely, ktere Menu.Start nenastavuje, jsou ve scene vypnute
		zbranePanel.SetActive(false);
		spodniLista.SetActive(false);
	}

	/// <summary>
	/// This helper leaves typPromenne at its default, unlike the level scene's NastavText.
	/// </summary>
	static GUINastavText NastavText (Text text, string playerPrefs, string encryptedPlayerPrefs) {
		GUINastavText g = text.gameObject.AddComponent<GUINastavText>();
		g.playerPrefs = playerPrefs;
		g.encryptedPlayerPrefs = encryptedPlayerPrefs;
		return g;
	}

	// skupina tlacitek, kterou GUISchovejKdyz schova na druhe platforme
	static Transform Platforma (Transform rodic, string jmeno, bool schovejNaIphonu) {
		// The two platform flags are always opposite. The Google Play group is built with
		// jeToIphone true, and the Game Center group with jeToAndroid true.
		GameObject go = Sestav.UI(jmeno, rodic);
		GUISchovejKdyz s = go.AddComponent<GUISchovejKdyz>();
		s.autoProvadeni = GUISchovejKdyz.AutoProvadeni.Awake;
		s.jeToIphone = schovejNaIphonu;
		s.jeToAndroid = !schovejNaIphonu;
		return go.transform;
	}

	static UnityAction Aktivuj (GameObject go, bool aktivni) {
		// Each call returns its own closure, capturing the given object and state.
		return () => go.SetActive(aktivni);
	}

	// tlacitko s vice akcemi v onClick, jak je ma scena
	static Button Tlacitko (string jmeno, Transform rodic, params UnityAction[] akce) {
		// The button is created with no action, and each given action is then added as its own
		// listener.
		Button b = Sestav.Tlacitko(jmeno, rodic, null);
		foreach (UnityAction a in akce) {
			b.onClick.AddListener(a);
		}
		return b;
	}

	static ZbranParametry Zbran (Transform rodic, string jmeno, int cenaGold, int cenaNormal, int cenaGoldUpgradu, params float[] h) {
		// The child count is read before the new object is created, so the first weapon is named
		// "Zbran0".
		ZbranParametry z = Sestav.Objekt("Zbran" + rodic.childCount, rodic).AddComponent<ZbranParametry>();
		z.jmenoZbrane = jmeno;
		z.cenaGold = cenaGold;
		z.ikonkaZbrane = Sestav.Sprajt(jmeno);
		// h holds ten min/max pairs. Scout's 0, 0.3, 4, 8, 1, 2, 3, 6, 2, 4 gives handling 0 to
		// 0.3, zoom 4 to 8, fire rate 1 to 2, clip 3 to 6 and reloading 2 to 4. Fewer than ten
		// values throws IndexOutOfRangeException.
		z.minHodnotaHandling = h[0]; z.maxHodnotaHandling = h[1];
		z.minHodnotaZoom = h[2]; z.maxHodnotaZoom = h[3];
		z.minHodnotaFirerate = h[4]; z.maxHodnotaFirerate = h[5];
		z.minHodnotaClipSize = h[6]; z.maxHodnotaClipSize = h[7];
		z.minHodnotaReloading = h[8]; z.maxHodnotaReloading = h[9];
		// All five upgrade kinds of a weapon share one normal price and one gold price.
		z.cenaNormalHandling = z.cenaNormalZoom = z.cenaNormalFirerate = z.cenaNormalClipSize = z.cenaNormalReloading = cenaNormal;
		z.cenaGoldHandling = z.cenaGoldZoom = z.cenaGoldFirerate = z.cenaGoldClipSize = z.cenaGoldReloading = cenaGoldUpgradu;
		return z;
	}

	// polozka obchodu: tlacitko, ktere otevre popup s nakupem dalsiho upgradu
	static ShopObecny Polozka (string jmeno, Transform rodic, string popisek, string klic, float min, float max, float krok,
			int cena, int cenaGold, float nasobic, int cekam, params ZbranParametry[] zbrane) {
		Button b = Sestav.Tlacitko(jmeno, rodic, null);
		ShopObecny s = b.gameObject.AddComponent<ShopObecny>();
		// The lambda captures this item's ShopObecny, so each button opens its own popup.
		b.onClick.AddListener(() => s.ZobrazPridavaniPanelu(true));
		Transform t = b.transform;
		s.popisek = popisek;
		s.encryptedPlayerPrefs = klic;
		s.minHodnota = min;
		s.maxHodnota = max;
		s.oKolikZmenit = krok;
		s.zbranParametry = zbrane;
		s.cenaNormalni = cena;
		s.cenaGold = cenaGold;
		s.cenaNasobic = nasobic;
		s.jakDlouhoCekam = cekam;
		// One nasobic value serves as both the price multiplier and the waiting-time multiplier.
		s.jakDlouhoCekamNasobic = nasobic;
		s.panelKupovani = prefabPanelu;
		// The arrow side depends on the parity of the parent's child count when the item is built.
		s.smerSipky = rodic.childCount % 2 == 0 ? ShopObecny.SmerSipky.Prava : ShopObecny.SmerSipky.Leva;
		s.typMeny = new ShopObecny.TypMeny[zbrane.Length > 0 ? 8 : (int)Mathf.Round((max - min) / Mathf.Abs(krok))];
		s.ikonka = Sestav.RawObrazek("Ikonka", t);
		// The icon texture is looked up by the visible label, for example "Health".
		s.ikonka.texture = Sestav.Textura(popisek);
		s.textHodnota = Sestav.Text("Hodnota", t, "");
		s.imageProgress = Sestav.Obrazek("Progress", t);
		s.textCasZbyvajici = Sestav.Text("Cas", t, "");
		return s;
	}

	static Transform PridavaniPanelPrefab () {
		// The prefab is created with a RectTransform, which is then stored in p.rectTr.
		GameObject go = EngineHost.Prefab("Pridavani Panel", typeof(RectTransform));
		PridavaniPanel p = go.AddComponent<PridavaniPanel>();
		Transform t = go.transform;
		p.rectTr = go.GetComponent<RectTransform>();
		p.animator = Sestav.Animator(go);
		p.ikonka = Sestav.RawObrazek("Ikonka", t);
		p.textPopisek = Sestav.Text("Popisek", t, "");
		p.zmenaParametru = Sestav.UI("Zmena Parametru", t);
		p.textPuvodni = Sestav.Text("Puvodni", p.zmenaParametru.transform, "");
		p.textBudouci = Sestav.Text("Budouci", p.zmenaParametru.transform, "");
		p.textCasZbyvajici = Sestav.Text("Cas", t, "");
		// metody jako method group, aby se v klonu prefabu navazaly na klon
		p.buttonNormalniKoupeni = Sestav.Tlacitko("Kup Normalni", t, p.KupNormalni).gameObject;
		p.textCenaNormalni = Sestav.Text("Cena Normalni", p.buttonNormalniKoupeni.transform, "");
		p.buttonGoldKoupeni = Sestav.Tlacitko("Kup Gold", t, p.KupGold).gameObject;
		p.textCenaGold = Sestav.Text("Cena Gold", p.buttonGoldKoupeni.transform, "");
		p.sipkaLeva = Sestav.Obrazek("Sipka Leva", t).gameObject;
		p.sipkaSpodni = Sestav.Obrazek("Sipka Spodni", t).gameObject;
		p.sipkaPrava = Sestav.Obrazek("Sipka Prava", t).gameObject;
		// All three arrows start hidden.
		p.sipkaLeva.SetActive(false);
		p.sipkaSpodni.SetActive(false);
		p.sipkaPrava.SetActive(false);
		return t;
	}
}
