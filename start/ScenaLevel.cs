/*
 * Scena 2 "Level": hrac s kamerou, zbranemi a celym hernim UI, dve start pozice se spawny enemaku, zem,
 * konec levelu a hranice levelu, a prefaby, ktere scena pouziva (enemak, kulka, tlakova vlna, odraz, raketa,
 * vybuch, krev, trail, ikonky varovani a detekce). Prefaby se stavi s kazdym nactenim znovu.
 */
using UnityEngine;
using UnityEngine.UI;

public static class ScenaLevel {

	// napovedy tutorialu, jedna na kazdou tutorial misi (podle tutorialIndex)
	static readonly string[] napovedy = {
		"DRAG TO AIM AT THE ENEMY AND TAP FIRE",
		"ZOOM IN, HOLD YOUR BREATH AND KILL ONE OF THEM"
	};

	/// <summary>
	/// Container for this scene's prefab objects. Postav reassigns it on every load, and Prefab
	/// reparents into it, so no Prefab call may come before that assignment.
	/// </summary>
	static Transform prefaby;

	public static void Postav () {
		prefaby = EngineHost.Prefab("Prefaby Levelu").transform;
		// EngineInit jako prvni, aby mise (Engine) vznikla driv, nez ji ostatni hledaji ve svem Start
		Sestav.Objekt("Engine Init", null).AddComponent<EngineInit>();

		#region Prefaby
		// Prefabs are built before the player because the bullet, ricochet, rocket, icons and
		// enemy are handed to player components further down.
		Transform odraz = Sestav.Objekt("Odraz Kulky", null).transform;
		odraz.gameObject.AddComponent<KulkaOdraz>();
		Prefab(odraz);
		Transform vlna = Model("Tlakova Vlna", null).transform;
		vlna.gameObject.AddComponent<TlakovaVlna>();
		Prefab(vlna);
		// The bullet takes the shock-wave prefab, so the wave has to exist first. The explosion is
		// likewise built before the rocket that references it.
		Transform kulka = Kulka(vlna);
		GameObject vybuch = Model("Vybuch", null);
		Prefab(vybuch.transform);
		Transform raketa = Raketa(vybuch);
		Transform varovani = Ikonka("Ikonka Varovani").transform;
		// IkonkaDetekce builds on Ikonka, so the detection icon gets the follow and scale
		// components plus its own detection component.
		Transform detekce = IkonkaDetekce();
		GameObject enemy = Enemak();
		#endregion

		#region Hrac
		GameObject hrac = Sestav.Objekt("Hrac", null);
		hrac.tag = "Player";
		AudioSource au = hrac.AddComponent<AudioSource>();
		au.playOnAwake = false;
		Ovladani ovladani = hrac.AddComponent<Ovladani>();
		Strileni strileni = hrac.AddComponent<Strileni>();
		Mireni mireni = hrac.AddComponent<Mireni>();
		Nadech nadech = hrac.AddComponent<Nadech>();
		Zoom zoom = hrac.AddComponent<Zoom>();
		Termovize termovize = hrac.AddComponent<Termovize>();
		Vitr vitr = hrac.AddComponent<Vitr>();
		Shake shake = hrac.AddComponent<Shake>();
		Zivoty zivoty = hrac.AddComponent<Zivoty>();
		IngameUI ui = hrac.AddComponent<IngameUI>();
		Body body = hrac.AddComponent<Body>();
		// The enemy prefab is the only entry in EnemyZasobnik's array.
		hrac.AddComponent<EnemyZasobnik>().enemies = new GameObject[] { enemy };
		LeteckyUtok letecky = hrac.AddComponent<LeteckyUtok>();
		Laser laser = hrac.AddComponent<Laser>();

		// kamera je dite hrace, Shake ji toci kolem jeho pozice
		GameObject kamera = Sestav.Objekt("Hlavni Kamera", hrac.transform);
		kamera.tag = "MainCamera";
		kamera.AddComponent<Camera>();
		// Both this camera and the bullet camera get a ColorCorrectionCurves component that starts
		// disabled.
		kamera.AddComponent<ColorCorrectionCurves>().enabled = false;
		// The player's weapon model is a child of the camera, so it turns with the view. Its
		// animator is stored in Strileni.animatorKopnuti.
		strileni.animatorKopnuti = Sestav.Animator(Model("Zbran Hrace", kamera.transform));
		shake.trKamera = kamera.transform;
		// The shake helper is a separate child of the player with its own animator. The camera
		// transform itself is given to Shake as trKamera.
		shake.shakeHelper = Sestav.Objekt("Shake Helper", hrac.transform).transform;
		shake.shakeAnimator = Sestav.Animator(shake.shakeHelper.gameObject);
		shake.maxVelikostShaku = 1f;
		mireni.smerVystrelu = Sestav.Objekt("Smer Vystrelu", hrac.transform).transform;
		letecky.poziceLeteckeho = Sestav.Objekt("Pozice Leteckeho", hrac.transform).transform;
		// The air-strike position sits 25 units above and 15 behind the player, in the player's
		// local space.
		letecky.poziceLeteckeho.localPosition = new Vector3(0f, 25f, -15f);
		letecky.raketaPrefab = raketa;
		// The laser line and its two end points are root objects, not children of the player, so
		// moving the player does not move them.
		laser.line = Sestav.Objekt("Laser", null).AddComponent<LineRenderer>();
		laser.start = Sestav.Objekt("Laser Start", null).transform;
		laser.end = Sestav.Objekt("Laser End", null).transform;

		strileni.kulka = kulka;
		strileni.kulkaOdraz = odraz;
		strileni.zvukVystrel = Sestav.Zvuk("vystrel");
		strileni.zvukNabijeni = Sestav.Zvuk("nabijeni");
		mireni.detekceIkonka = detekce;
		ovladani.ikonkaVarovani = varovani;
		nadech.nabijeniNadechu = 8f;
		termovize.vybijeniTermovize = 5f;
		termovize.termovizeEnemy = Sestav.Material("termovize enemy");
		// Sample points: at 6 the curve gives 10, at 12 it gives 5, at 30 it gives 2 and at 60 it
		// gives 1. Values between keys are interpolated, so 20 falls between 5 and 2.
		zoom.fovToZoom = new AnimationCurve(new Keyframe(6f, 10f), new Keyframe(12f, 5f), new Keyframe(30f, 2f), new Keyframe(60f, 1f));
		body.bodyHead = 50;
		body.bodyBody = 30;
		body.bodyLimb = 20;
		// Zivoty gets an empty shop array in this scene, whereas the menu gives it the two health
		// items.
		zivoty.shopObecny = new ShopObecny[0];
		#endregion

		#region Mise, tutorialy, everyplay
		EveryplayManager everyplay = Sestav.Objekt("Everyplay Manager", null).AddComponent<EveryplayManager>();
		everyplay.vylouceneLevely = new string[] { "Menu" };
		ui.everyplayManager = everyplay;
		// TutorialManager's hint array is filled later, in the UI section.
		TutorialManager tutorialManager = Sestav.Objekt("Tutorial Manager", null).AddComponent<TutorialManager>();
		#endregion

		#region UI
		Transform platno = Sestav.Platno("Ingame UI").transform;
		// The scope image is a sibling of the scope panel on the canvas, not a child of it.
		ui.scopeImage = Sestav.Obrazek("Scope", platno).gameObject;
		Transform scope = Sestav.UI("Scope Panel", platno).transform;
		ui.scopePanel = scope.gameObject;

		// zamerovani a strelba
		mireni.ukazatelSkutecnehoVystrelu = Sestav.Obrazek("Ukazatel Vystrelu", scope).GetComponent<RectTransform>();
		mireni.vzdalenostText = Sestav.Text("Vzdalenost", scope, "");
		strileni.textPocetNaboju = Sestav.Text("Naboje", scope, "");
		Sestav.Tlacitko("Vystrel", scope, strileni.VystrelNormalni);
		// Both bullet buttons call VystrelRizeny, one with false and one with true. The plain fire
		// button uses VystrelNormalni.
		Sestav.Tlacitko("Kulka", scope, () => strileni.VystrelRizeny(false));
		Sestav.Tlacitko("Rizena Kulka", scope, () => strileni.VystrelRizeny(true));
		// Vypln returns a fill image that is already wired to its own GUIFillAmount.
		strileni.imageFireRate = Vypln("Fire Rate", scope);
		strileni.imageNabijeni = Vypln("Nabijeni", scope);
		strileni.imageNabijeniRizeny = Vypln("Nabijeni Rizeny", scope);
		GameObject nabijeni = Sestav.UI("Nabijeni Panel", scope);
		ovladani.nabijeniPanel = nabijeni;
		ovladani.reloadingImage = Sestav.Obrazek("Reloading", nabijeni.transform);
		Sestav.Text("Reloading Text", nabijeni.transform, "RELOADING");

		// ovladani kamery
		GameObject ovladaniPanel = Sestav.UI("Ovladani Panel", scope);
		ovladani.ovladaniPanel = ovladaniPanel;
		ovladani.joystickZacatekPohybuImage = Sestav.Obrazek("Joystick Zacatek", ovladaniPanel.transform);
		// For each joystick end, both the Image and its RectTransform are stored in separate
		// fields.
		ovladani.joystickZacatekPohybu = ovladani.joystickZacatekPohybuImage.GetComponent<RectTransform>();
		ovladani.joystickKonecPohybuImage = Sestav.Obrazek("Joystick Konec", ovladaniPanel.transform);
		ovladani.joystickKonecPohybu = ovladani.joystickKonecPohybuImage.GetComponent<RectTransform>();

		// zoom
		GameObject zoomGo = Sestav.UI("Zoom", scope);
		zoom.sliderZoom = zoomGo.AddComponent<Slider>();
		// The listener ignores the slider value it receives and calls NastavZoom without
		// arguments.
		zoom.sliderZoom.onValueChanged.AddListener(h => zoom.NastavZoom());
		zoom.buttonZoom = zoomGo;
		zoom.fovText = Sestav.Text("Zoom Text", scope, "");

		// dech, termovize, letecky utok
		nadech.buttonNadech = Sestav.Tlacitko("Dech", scope, nadech.ZadrzDech).gameObject;
		// The fill images are children of their own buttons, so they hide together with the
		// button.
		nadech.vyplnNadechu = Vypln("Dech Vypln", nadech.buttonNadech.transform);
		termovize.buttonTermovize = Sestav.Tlacitko("Termovize", scope, termovize.ZapniTermovizi).gameObject;
		termovize.vyplnTermovize = Vypln("Termovize Vypln", termovize.buttonTermovize.transform);
		termovize.termovizeImage = Sestav.Obrazek("Termovize Obraz", platno);
		letecky.buttonLeteckyUtok = Sestav.Tlacitko("Letecky Utok", scope, letecky.SpustLeteckyUtok).gameObject;
		// The air-strike count is read as a float from the encrypted key "support". This is the
		// same key the menu's air-strike shop item stores.
		letecky.guiNastavText = NastavText("Support", letecky.buttonLeteckyUtok.transform, "", "support");

		// vitr
		GameObject vitrPanel = Sestav.UI("Vitr Panel", scope);
		vitr.vitrPanel = vitrPanel;
		vitr.vitrSipka = Sestav.Obrazek("Vitr Sipka", vitrPanel.transform).GetComponent<RectTransform>();
		vitr.vitrSipkaText = Sestav.Text("Vitr Text", vitrPanel.transform, "");

		// zivoty
		GameObject zivotyPanel = Sestav.UI("Zivoty", scope);
		zivoty.animatorZivotu = Sestav.Animator(zivotyPanel);
		zivoty.textZivotyHlavniho = Sestav.Text("Zivoty Hlavniho", zivotyPanel.transform, "");
		zivoty.textZivotyPomocneho = Sestav.Text("Zivoty Pomocneho", zivotyPanel.transform, "");

		// ikonka zasahu
		GameObject zasah = Sestav.UI("Zasah Ikonka", scope);
		GUIZasahIkonka zasahIkonka = zasah.AddComponent<GUIZasahIkonka>();
		zasahIkonka.animator = Sestav.Animator(zasah);
		// Skryty deactivates an object and returns it, so hidden elements can be assigned inline.
		// Both skull icons start hidden.
		zasahIkonka.lebkaIkonka = Skryty(Sestav.Obrazek("Lebka", zasah.transform).gameObject);
		zasahIkonka.zlataIkonka = Skryty(Sestav.Obrazek("Zlata Lebka", zasah.transform).gameObject);
		zasahIkonka.vrchniText = Sestav.Text("Zasah", zasah.transform, "");
		zasahIkonka.pocetBoduText = Sestav.Text("Zasah Body", zasah.transform, "");
		zasahIkonka.spodniText = Sestav.Text("Zasah Vrade", zasah.transform, "");
		// Ovladani gets the GUIZasahIkonka component, while Strileni gets its GameObject.
		ovladani.guiZasahIkonka = zasahIkonka;
		strileni.zasahIkonkaPanel = zasah;
		Sestav.Tlacitko("Pauza", scope, ui.Pauza);

		// ukol mise, kraje pri zraneni, jmeno mise
		ui.ukolMisePanel = Sestav.UI("Ukol Mise Panel", platno);
		ui.ukolMiseText = Sestav.Text("Ukol Mise", ui.ukolMisePanel.transform, "");
		Image kraje = Sestav.Obrazek("Ublizeni Kraje", platno);
		// The damage-edge image carries both a getter and a setter, with the setter pointed at
		// that getter. Zivoty keeps the getter.
		zivoty.ublizeniKraje = kraje.gameObject.AddComponent<GUIPruhlednostGetter>();
		kraje.gameObject.AddComponent<GUIPruhlednostSetter>().pruhlednostGetter = zivoty.ublizeniKraje;
		ui.ublizeniSplash = kraje.gameObject;
		Sestav.Text("Debug Jmeno Mise", platno, "").gameObject.AddComponent<DebugJmenoMise>();

		// napovedy tutorialu, aktivuje je TutorialManager
		tutorialManager.tutorial = new GameObject[napovedy.Length];
		for (int i = 0; i < napovedy.Length; i++) {
			tutorialManager.tutorial[i] = Skryty(Sestav.Text("Napoveda " + (i + 1), platno, napovedy[i]).gameObject);
		}

		// pauza
		ui.pauzaPanel = Skryty(Sestav.UI("Pauza Panel", platno));
		Transform pauza = ui.pauzaPanel.transform;
		Sestav.Text("Pauza Text", pauza, "PAUSE");
		Sestav.Tlacitko("Pokracovat", pauza, ui.Pauza);
		Sestav.Tlacitko("Quit", pauza, ui.Quit);
		// Sensitivity is read from the plain key "nastaveniCitlivost" with an empty encrypted key,
		// as in the menu. The two buttons change it by 10 in either direction.
		ovladani.textCitlivosti = NastavText("Citlivost", pauza, "nastaveniCitlivost", "");
		Sestav.Tlacitko("Citlivost -", pauza, () => ovladani.NastaveniCitlivost(-10));
		Sestav.Tlacitko("Citlivost +", pauza, () => ovladani.NastaveniCitlivost(10));
		// The share-video button sits directly on the canvas, outside the pause panel, and starts
		// hidden.
		ui.everyplayButton = Skryty(Sestav.Tlacitko("Sdilet Video", platno, everyplay.SdilejVideo).gameObject);

		// konec tutorialu
		ui.tutorialPanel = Skryty(Sestav.UI("Tutorial Panel", platno));
		Transform tut = ui.tutorialPanel.transform;
		ui.tutorialUspesny = Skryty(Sestav.Text("Tutorial Uspesny", tut, "WELL DONE").gameObject);
		ui.tutorialNeuspesny = Skryty(Sestav.Text("Tutorial Neuspesny", tut, "FAILED").gameObject);
		ui.tutorialPopisek = Sestav.Text("Tutorial Popisek", tut, "");
		// The button is created without an action and then bound to a Tutorialy component added to
		// the button itself.
		Button dalsi = Sestav.Tlacitko("Dalsi Tutorial", tut, null);
		dalsi.onClick.AddListener(dalsi.gameObject.AddComponent<Tutorialy>().DalsiTutorial);
		ui.textTutorialTlacitko = Sestav.Text("Dalsi Tutorial Text", dalsi.transform, "CONTINUE");

		// vysledky mise
		ui.misePanel = Skryty(Sestav.UI("Mise Panel", platno));
		Transform mise = ui.misePanel.transform;
		ui.miseUspesny = Skryty(Sestav.Text("Mise Uspesny", mise, "MISSION COMPLETE").gameObject);
		ui.miseNeuspesny = Skryty(Sestav.Text("Mise Neuspesny", mise, "MISSION FAILED").gameObject);
		ui.misePopisek = Sestav.Text("Mise Popisek", mise, "");
		ui.textObtiznostMise = Sestav.Text("Obtiznost Mise", mise, "");
		ui.imageObtiznost = Sestav.RawObrazek("Obrazek Obtiznosti", mise);
		ui.imageHlavy = Hlavy();
		ui.misePocty = Sestav.Text("Mise Pocty", mise, "");
		ui.miseBody = Sestav.Text("Mise Body", mise, "");
		// Indexes 0, 1 and 2 of both text arrays stand for Normal, Gold and Support, giving
		// objects named "Bonus Normal", "Celkem Normal" and so on.
		string[] meny = { "Normal", "Gold", "Support" };
		ui.miseBonusy = new Text[3];
		ui.miseTotal = new Text[3];
		for (int i = 0; i < 3; i++) {
			ui.miseBonusy[i] = Sestav.Text("Bonus " + meny[i], mise, "");
			ui.miseTotal[i] = Sestav.Text("Celkem " + meny[i], mise, "");
		}
		Sestav.Tlacitko("Quit", mise, ui.Quit);
		Sestav.Tlacitko("Continue", mise, ui.Continue);

		// dalsi mise: tri karty
		ui.miseNovaPanel = Skryty(Sestav.UI("Mise Nova Panel", platno));
		// Cards are numbered 1 to 3 in their object names. Each one gets its own MissionPlay and a
		// fresh set of head textures from Hlavy.
		for (int i = 1; i <= 3; i++) {
			Transform karta = Sestav.UI("Karta " + i, ui.miseNovaPanel.transform).transform;
			MissionPlay mp = karta.gameObject.AddComponent<MissionPlay>();
			mp.textObtiznost = Sestav.Text("Obtiznost " + i, karta, "");
			mp.textPopis = Sestav.Text("Popis " + i, karta, "");
			// Odmena returns the reward text and passes the reward image back through out,
			// straight into the matching MissionPlay field.
			mp.textRewardNormal = Odmena("Normal " + i, karta, out mp.imageNormal);
			mp.textRewardGold = Odmena("Gold " + i, karta, out mp.imageGold);
			mp.textRewardVrtulnik = Odmena("Vrtulnik " + i, karta, out mp.imageVrtulnik);
			mp.obrazekMise = Sestav.RawObrazek("Obrazek " + i, karta);
			mp.hlavy = Hlavy();
			Sestav.Tlacitko("Hrat " + i, karta, mp.PustMisi);
		}
		// The back button sits on the card panel, not on any of the cards.
		Sestav.Tlacitko("Back", ui.miseNovaPanel.transform, ui.Back);

		ui.loadingPanel = Skryty(Sestav.UI("Loading Panel", platno));
		Sestav.Text("Loading", ui.loadingPanel.transform, "LOADING");
		#endregion

		#region Level
		// zem, na kterou EnemySpawn poklada spawny
		Box(Sestav.Objekt("Zem", null), new Vector3(0f, -0.5f, 0f), new Vector3(232f, 1f, 232f), false);
		// konec levelu: steny a nebe za enemaky, dal nez kulka vidi pred sebe od hranice levelu
		GameObject konec = Sestav.Objekt("Konec Levelu", null);
		konec.tag = "KonecLevelu";
		for (int i = 0; i < 4; i++) {
			// One wall is built per quarter turn. i = 0 gives direction (0,0,1), centre (0,35,115)
			// and size (232,72,2). i = 1 gives direction (1,0,0), centre (115,35,0) and size
			// (2,72,232).
			Vector3 smer = Quaternion.Euler(0f, i * 90f, 0f) * Vector3.forward;
			// The absolute direction components decide which axis is 230 long, and the +2 is the
			// wall thickness. Each wall spans heights -1 to 71.
			Box(konec, smer * 115f + Vector3.up * 35f, new Vector3(Mathf.Abs(smer.z) * 230f + 2f, 72f, Mathf.Abs(smer.x) * 230f + 2f), false);
		}
		// The roof is centred at height 71 with a thickness of 2, so it spans 70 to 72 over the
		// same 232 square as the ground.
		Box(konec, new Vector3(0f, 71f, 0f), new Vector3(232f, 2f, 232f), false);
		// kulka, ktera opusti hranici levelu, netrefila
		GameObject hranice = Sestav.Objekt("Hranice Levelu", null);
		// The trigger spans -100 to 100 on x and z and -5 to 55 in height. That leaves it inside
		// the walls, whose inner faces are at 114.
		Box(hranice, new Vector3(0f, 25f, 0f), new Vector3(200f, 60f, 200f), true);
		hranice.AddComponent<KulkaNetrefila>();

		// StartPozice reads one stance per spawn by index, so this array must be at least as long
		// as each spawn list. Both start positions share it.
		Enemy.Postoj[] postoje = { Enemy.Postoj.Stojici, Enemy.Postoj.Klecici, Enemy.Postoj.ZaRohem,
			Enemy.Postoj.ZaRohem, Enemy.Postoj.KleciciNeboStojici, Enemy.Postoj.Stojici };
		// Six spawns at ground height lie ahead of this position on +z, and StartPozice lifts each
		// one by 0.5.
		StartPozice("StartPozice 1", new Vector3(0f, 4f, 0f), postoje, new Vector3[] {
			new Vector3(0f, 0f, 25f), new Vector3(-10f, 0f, 34f), new Vector3(12f, 0f, 31f),
			new Vector3(-17f, 0f, 40f), new Vector3(19f, 0f, 38f), new Vector3(3f, 0f, 43f) });
		StartPozice("StartPozice 2", new Vector3(-40f, 6f, 10f), postoje, new Vector3[] {
			new Vector3(-22f, 0f, 30f), new Vector3(-34f, 0f, 40f), new Vector3(-8f, 0f, 24f),
			new Vector3(-20f, 0f, 44f), new Vector3(-3f, 0f, 30f), new Vector3(-40f, 0f, 50f) });
		#endregion
	}

	#region Pomocne metody
	// dite prefabu se stava prefabem: nebezi a neni k nalezeni, dokud neni instancovano
	static void Prefab (Transform t) {
		// Passing false keeps the object's local position and rotation relative to the container.
		t.SetParent(prefaby, false);
	}

	static GameObject Skryty (GameObject go) {
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Box returns the collider so that a caller, such as the enemy weapon, can disable it
	/// afterwards.
	/// </summary>
	static BoxCollider Box (GameObject go, Vector3 stred, Vector3 velikost, bool trigger) {
		BoxCollider b = go.AddComponent<BoxCollider>();
		b.center = stred;
		b.size = velikost;
		b.isTrigger = trigger;
		return b;
	}

	static GameObject Model (string jmeno, Transform rodic) {
		GameObject go = Sestav.Objekt(jmeno, rodic);
		// Both the mesh and the material are looked up by the object's own name.
		go.AddComponent<MeshFilter>().mesh = Sestav.Mesh(jmeno);
		go.AddComponent<MeshRenderer>().material = Sestav.Material(jmeno);
		return go;
	}

	static GUIFillAmount Vypln (string jmeno, Transform rodic) {
		Image i = Sestav.Obrazek(jmeno, rodic);
		GUIFillAmount f = i.gameObject.AddComponent<GUIFillAmount>();
		f.image = i;
		return f;
	}

	static GUINastavText NastavText (string jmeno, Transform rodic, string playerPrefs, string encrypted) {
		GUINastavText t = Sestav.Text(jmeno, rodic, "").gameObject.AddComponent<GUINastavText>();
		t.playerPrefs = playerPrefs;
		t.encryptedPlayerPrefs = encrypted;
		// This helper always sets the Float variable type; the menu's NastavText helper does not
		// set it.
		t.typPromenne = GUINastavText.TypPromenne.Float;
		return t;
	}

	static Text Odmena (string jmeno, Transform karta, out GameObject obrazek) {
		obrazek = Sestav.Obrazek("Odmena " + jmeno, karta).gameObject;
		return Sestav.Text("Odmena " + jmeno + " Text", obrazek.transform, "");
	}

	static Texture[] Hlavy () {
		// Hlavy creates a new array on every call, loading the three "hlava" textures.
		return new Texture[] { Sestav.Textura("hlava 1"), Sestav.Textura("hlava 2"), Sestav.Textura("hlava 3") };
	}

	// start pozice s koncem pohledu na prvnim spawnu a spawny otocenymi k hraci
	static void StartPozice (string jmeno, Vector3 kde, Enemy.Postoj[] postoje, Vector3[] spawny) {
		GameObject start = Sestav.Objekt(jmeno, null);
		start.tag = "StartPozice";
		start.transform.position = kde;
		for (int i = 0; i < spawny.Length; i++) {
			// spawn je kousek nad zemi, EnemySpawn ho polozi na zem
			Transform s = Sestav.Objekt("Enemy Spawn " + (i + 1), start.transform).transform;
			s.position = spawny[i] + Vector3.up * 0.5f;
			// The direction from spawn to player is flattened to the horizontal, so spawns turn
			// toward the start position without tilting. Example: start (0,4,0) and spawn (0,0,25)
			// give (0,0,-25), so the spawn faces -z.
			Vector3 kHraci = kde - spawny[i];
			kHraci.y = 0f;
			s.rotation = Quaternion.LookRotation(kHraci);
			EnemySpawn es = s.gameObject.AddComponent<EnemySpawn>();
			es.postoj = postoje[i];
			// Sides alternate by index: even spawns get value 0 and odd spawns get value 1.
			es.strana = (Enemy.Strana)(i % 2);
		}
		// End Pozice is 1.15 above the first spawn point, the same height as the torso centre in
		// Enemak. Because it uses spawny[0], the spawn list must not be empty.
		Sestav.Objekt("End Pozice", start.transform).transform.position = spawny[0] + new Vector3(0f, 1.15f, 0f);
	}
	#endregion

	#region Stavba prefabu
	// kulka s kamerou, bodem pred sebou a tlakovymi vlnami; kinematicky Rigidbody kvuli triggeru hranice
	static Transform Kulka (Transform vlna) {
		GameObject go = Model("Kulka", null);
		go.tag = "Kulka";
		// The bullet's collider is a small sphere of radius 0.05.
		go.AddComponent<SphereCollider>().radius = 0.05f;
		go.AddComponent<Rigidbody>().isKinematic = true;
		Kulka k = go.AddComponent<Kulka>();
		k.meshFilter = go.GetComponent<MeshFilter>();
		k.animator = Sestav.Animator(go);
		GameObject kamera = Sestav.Objekt("Kamera Kulky", go.transform);
		// The bullet camera sits 0.5 behind and 0.1 above the bullet, and turns with it as its
		// child.
		kamera.transform.localPosition = new Vector3(0f, 0.1f, -0.5f);
		kamera.AddComponent<Camera>();
		k.ccc = kamera.AddComponent<ColorCorrectionCurves>();
		k.ccc.enabled = false;
		k.animatorKamery = Sestav.Animator(kamera);
		k.kameraKulka = kamera.transform;
		k.prepinacOvladani = Sestav.Objekt("Prepinac Ovladani", go.transform).transform;
		// The control switch point lies 8 units ahead of the bullet, and the shock-wave start
		// point 0.3 ahead.
		k.prepinacOvladani.localPosition = new Vector3(0f, 0f, 8f);
		k.tlakovaVlnaStart = Sestav.Objekt("Tlakova Vlna Start", go.transform).transform;
		k.tlakovaVlnaStart.localPosition = new Vector3(0f, 0f, 0.3f);
		k.tlakovaVlnaPrefab = vlna;
		// The bullet is moved into the prefab container only after all its children are attached.
		Prefab(go.transform);
		return go.transform;
	}

	static Transform Raketa (GameObject vybuch) {
		GameObject go = Model("Raketa", null);
		Raketa r = go.AddComponent<Raketa>();
		r.raketaMesh = go.GetComponent<MeshRenderer>();
		r.raketaCollider = go.AddComponent<SphereCollider>();
		r.raketaCollider.isTrigger = true;
		// The rocket's trigger sphere has a radius of 0.5, and its mesh renderer is kept
		// separately in raketaMesh.
		r.raketaCollider.radius = 0.5f;
		go.AddComponent<AudioSource>().playOnAwake = false;
		r.audioVybuch = new AudioClip[] { Sestav.Zvuk("vybuch 1"), Sestav.Zvuk("vybuch 2") };
		r.kourZrakety = Sestav.Objekt("Kour", go.transform).transform;
		r.vybuch = vybuch;
		Prefab(go.transform);
		return go.transform;
	}

	// ikonka na scope panelu, ktera sleduje objekt ve scene a meni velikost se zoomem
	static GameObject Ikonka (string jmeno) {
		// The icon is created without a parent; Prefab then moves it into the container.
		GameObject go = Sestav.UI(jmeno, null);
		Sestav.Obrazek(jmeno + " Obrazek", go.transform);
		go.AddComponent<GUISledujObjekt>().rectTr = go.GetComponent<RectTransform>();
		go.AddComponent<GUIScalePodleParametru>();
		Prefab(go.transform);
		return go;
	}

	static Transform IkonkaDetekce () {
		GameObject go = Ikonka("Ikonka Detekce");
		GUIDetekceIkonka d = go.AddComponent<GUIDetekceIkonka>();
		d.animator = Sestav.Animator(go);
		d.detekcePanel = Sestav.UI("Detekce", go.transform);
		d.ukazatelDetekce = Sestav.Obrazek("Ukazatel Detekce", d.detekcePanel.transform);
		// The detection fill starts empty.
		d.ukazatelDetekce.fillAmount = 0f;
		// Each of the six type labels starts hidden.
		d.typNikdo = Skryty(Sestav.Text("Typ Obecny", go.transform, "ENEMY").gameObject);
		d.typA = Skryty(Sestav.Text("Typ A", go.transform, "A").gameObject);
		d.typB = Skryty(Sestav.Text("Typ B", go.transform, "B").gameObject);
		d.typC = Skryty(Sestav.Text("Typ C", go.transform, "C").gameObject);
		d.typD = Skryty(Sestav.Text("Typ D", go.transform, "D").gameObject);
		d.typOfficer = Skryty(Sestav.Text("Typ Officer", go.transform, "OFFICER").gameObject);
		return go.transform;
	}

	// enemak: casti tela se zasahovymi kolidery, zbran se zablesky, trail, ikonka a krev;
	// kolidery ragdollu (jen zbran) se zapinaji az po smrti, zasahove kolidery zustavaji zapnute
	static GameObject Enemak () {
		GameObject e = Sestav.Objekt("Enemy", null);
		// The animator on the enemy root is added but not stored in any field here.
		Sestav.Animator(e);
		AudioSource au = e.AddComponent<AudioSource>();
		au.clip = Sestav.Zvuk("strelba enemy");
		au.playOnAwake = false;
		Enemy enemy = e.AddComponent<Enemy>();
		RagdollPrepinac rp = e.AddComponent<RagdollPrepinac>();
		e.AddComponent<EnemyDetekce>().enemy = enemy;

		string[] jmena = { "Hlava", "Telo", "Ruka L", "Ruka P", "Noha L", "Noha P" };
		EnemyTarget.CastTela[] casti = { EnemyTarget.CastTela.Hlava, EnemyTarget.CastTela.Telo, EnemyTarget.CastTela.Ruka,
			EnemyTarget.CastTela.Ruka, EnemyTarget.CastTela.Noha, EnemyTarget.CastTela.Noha };
		Vector3[] stredy = { new Vector3(0f, 1.65f, 0f), new Vector3(0f, 1.15f, 0f), new Vector3(-0.4f, 1.15f, 0f),
			new Vector3(0.4f, 1.15f, 0f), new Vector3(-0.14f, 0.45f, 0f), new Vector3(0.14f, 0.45f, 0f) };
		Vector3[] velikosti = { new Vector3(0.4f, 0.4f, 0.4f), new Vector3(0.5f, 0.66f, 0.3f), new Vector3(0.2f, 0.6f, 0.2f),
			new Vector3(0.2f, 0.6f, 0.2f), new Vector3(0.24f, 0.9f, 0.24f), new Vector3(0.24f, 0.9f, 0.24f) };
		// hlava se rozstreli, ruce a leva noha se ustreli (leva noha i rozstreli)
		bool[] ustrel = { false, false, true, true, true, false };
		bool[] rozstrel = { true, false, false, false, true, false };
		// rigidBody holds one body per part, six in all. The three arrays below hold only the
		// parts that can be shot off or blown apart: head, both arms and left leg, four in all.
		rp.rigidBody = new Rigidbody[jmena.Length];
		rp.spousteciRB = new Rigidbody[4];
		rp.pridruzenyMeshUstreleny = new Mesh[4];
		rp.pridruzenyMeshRozstreleny = new Mesh[4];
		EnemyTarget[] targety = new EnemyTarget[jmena.Length];
		// i walks every part, while s counts only the destructible ones. Any new destructible part
		// needs the three size-4 arrays enlarged.
		for (int i = 0, s = 0; i < jmena.Length; i++) {
			GameObject cast = Sestav.Objekt(jmena[i], e.transform);
			cast.transform.localPosition = stredy[i];
			Box(cast, Vector3.zero, velikosti[i], false);
			Rigidbody rb = cast.AddComponent<Rigidbody>();
			// Every part body starts kinematic.
			rb.isKinematic = true;
			rp.rigidBody[i] = rb;
			CharacterJoint kloub = cast.AddComponent<CharacterJoint>();
			// Joints are connected to rp.rigidBody[1], the torso, so the torso must stay at index
			// 1 of jmena.
			if (i > 0) {
				kloub.connectedBody = rp.rigidBody[1];
			}
			EnemyTarget t = cast.AddComponent<EnemyTarget>();
			t.enemy = enemy;
			t.castTela = casti[i];
			t.ustrel = ustrel[i];
			t.rozstrel = rozstrel[i];
			targety[i] = t;
			if (ustrel[i] || rozstrel[i]) {
				rp.spousteciRB[s] = rb;
				// Mesh names are built from the part name, for example "vojak bez Ruka L" or
				// "vojak rozstreleny Hlava". The left leg gets both meshes; every other slot
				// stores null for the kind it lacks.
				rp.pridruzenyMeshUstreleny[s] = ustrel[i] ? Sestav.Mesh("vojak bez " + jmena[i]) : null;
				rp.pridruzenyMeshRozstreleny[s] = rozstrel[i] ? Sestav.Mesh("vojak rozstreleny " + jmena[i]) : null;
				s++;
			}
		}
		// targety[1] is the torso part, used as the air-strike target.
		enemy.targetLeteckeho = targety[1];

		// model, ktery RagdollPrepinac meni pri rozctvrceni a Termovize pri termovizi
		SkinnedMeshRenderer model = Sestav.Objekt("Model", e.transform).AddComponent<SkinnedMeshRenderer>();
		// The base mesh is stored on Enemy as well as on the renderer.
		enemy.zakladniMesh = Sestav.Mesh("vojak");
		model.sharedMesh = enemy.zakladniMesh;
		model.material = Sestav.Material("vojak");
		rp.cilNahrazovani = new SkinnedMeshRenderer[] { model };
		rp.casticeNormalni = KrevPrefab("Krev");
		rp.casticeUstreleni = KrevPrefab("Krev Ustreleni");
		rp.casticeRozstreleni = KrevPrefab("Krev Rozstreleni");

		// zbran v ruce, jeji kolider je ragdoll kolider
		GameObject zbran = Model("Zbran", e.transform);
		// The weapon box measures 0.1 by 0.15 by 0.8, starts disabled and is the only entry in
		// rp.kolidery.
		BoxCollider zbranKolider = Box(zbran, Vector3.zero, new Vector3(0.1f, 0.15f, 0.8f), false);
		zbranKolider.enabled = false;
		rp.kolidery = new Collider[] { zbranKolider };
		ZbranConstrain zc = zbran.AddComponent<ZbranConstrain>();
		zc.rb = zbran.AddComponent<Rigidbody>();
		zc.rb.isKinematic = true;
		// The grip is a child of targety[3], the right arm "Ruka P", placed 0.3 below and 0.3 in
		// front of its centre.
		zc.kCemuPripnout = Sestav.Objekt("Uchop", targety[3].transform).transform;
		zc.kCemuPripnout.localPosition = new Vector3(0f, -0.3f, 0.3f);
		enemy.zbranConstrain = zc;
		enemy.trailStart = Sestav.Objekt("Hlaven", zbran.transform).transform;
		// The muzzle is 0.45 forward, just past the front of the 0.8-long weapon box, whose half
		// length is 0.4.
		enemy.trailStart.localPosition = new Vector3(0f, 0f, 0.45f);
		GameObject zablesk = Model("Zablesk", enemy.trailStart);
		ZableskStrelby zs = zablesk.AddComponent<ZableskStrelby>();
		zs.meshRenderer = zablesk.GetComponent<MeshRenderer>();
		zs.ruzneTextury = new Texture[] { Sestav.Textura("zablesk 1"), Sestav.Textura("zablesk 2"), Sestav.Textura("zablesk 3") };
		enemy.zableskyGo = zablesk;

		// The shot trail is a separate prefab in the container, not a child of the enemy.
		Transform trail = Model("Trail Strelby", null).transform;
		trail.gameObject.AddComponent<TrailStrelby>();
		Prefab(trail);
		enemy.trailPrefab = trail;

		PoziceIkonky pi = Sestav.Objekt("Pozice Ikonky", e.transform).AddComponent<PoziceIkonky>();
		// PoziceIkonky is given the head part's transform.
		pi.hlava = targety[0].transform;
		enemy.poziceDetekceIkonky = pi.transform;
		// The enemy root goes into the container last, after all its parts and children exist.
		Prefab(e.transform);
		return e;
	}

	static Transform KrevPrefab (string jmeno) {
		Transform t = Model(jmeno, null).transform;
		Prefab(t);
		return t;
	}
	#endregion
}
