/*
 * Testy uloh sceny Level: kazda uloha kratkym testem pres prikazy startu (tap, drag, wait, screen),
 * vysledek mise pro vsech deset ukolu mise a casovy limit, pribuzne pripady spolu.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds its own Prostredi, either directly or through Mise, and disposes it with using.
/// The helpers look objects up again on every call instead of caching them, because Hraj loads
/// Level again and the old scene objects are replaced. The tests themselves re-fetch the camera and
/// Mireni after a reload for the same reason.
/// </summary>
public class TestyLevel {

	#region Pomocne metody
	/// <summary>
	/// Hraj writes this value to UnityEngine.Random.seed just before Level loads. That makes the
	/// random draws during loading repeat on every run, which fixed expectations such as six
	/// enemies with exactly one of type B depend on.
	/// </summary>
	const int Seed = 1;

	/// <summary>
	/// The MissionManager is looked up by tag on each call. If no object carries the tag,
	/// FindWithTag returns null and the GetComponent call throws, so the test fails at the lookup.
	/// </summary>
	static MissionManager Mm () {
		return GameObject.FindWithTag("MissionManager").GetComponent<MissionManager>();
	}

	static Engine Eng () {
		return GameObject.FindWithTag("Engine").GetComponent<Engine>();
	}

	/// <summary>
	/// This returns a component of the object tagged Player. Ovladani, Mireni, Zoom, Zivoty,
	/// Nadech, Laser, Vitr and Shake are all read through it.
	/// </summary>
	static T Hrac<T> () {
		return GameObject.FindWithTag("Player").GetComponent<T>();
	}

	// mise s danym poctem enemaku a potrebnych zabiti, bez vetru a nahodnych navic
	static Action<Engine, EngineEnemy> Pocty (int spawnu, int potreba) {
		// The returned closure is not run here. Hraj runs it on the chosen mission prefab's Engine
		// and EngineEnemy before Level loads, so the loaded scene reads the changed values. Every
		// Dohraj call passes Pocty again, so each mission run sets its own counts.
		return (e, ee) => {
			ee.pocetSpawnu = spawnu;
			ee.extraSpawny = 0;
			e.pocetPotrebnychZabiti = potreba;
			e.extraPotrebnychZabiti = 0;
			e.silaVetru = 0;
		};
	}

	// jako karta mise: nastavi aktualni misi (prefab upravi predem) a nacte Level
	static void Hraj (Prostredi p, string mise, Action<Engine, EngineEnemy> uprav) {
		// A value of -1 makes Level run as a normal mission. The start test sets 0 and goes
		// through Menu to get tutorial 1 instead.
		PlayerPrefs.SetInt("tutorialIndex", -1);
		// The mission is found by prefab name. An unknown name leaves m null, and the next line
		// then throws.
		GameObject m = Mm().mise.Find(x => x.name == mise);
		// The adjustments go onto the prefab before loading so that the new scene starts with
		// them. A null uprav is skipped by the ?. operator.
		uprav?.Invoke(m.GetComponent<Engine>(), m.GetComponent<EngineEnemy>());
		UnityEngine.Random.seed = Seed;
		Mm().miseAktualni = m;
		Application.LoadLevel("Level");
		// This half-second wait lets the new scene run its start-up before the caller reads
		// objects or the screen.
		p.Prikaz("wait 0.5");
	}

	/// <summary>
	/// The new Prostredi starts as Android with internet and then plays the mission. The caller
	/// owns the result and must dispose it.
	/// </summary>
	static Prostredi Mise (string mise, Action<Engine, EngineEnemy> uprav = null) {
		Prostredi p = new Prostredi();
		Hraj(p, mise, uprav);
		return p;
	}

	static Enemy[] Enemaci () {
		// ToArray takes a snapshot of the list, so indexes like e[0] and e[1] keep pointing at the
		// same enemies for the whole test.
		return Eng().GetComponent<EngineEnemy>().enemy.ToArray();
	}

	static EnemyTarget Cast (Enemy e, string jmeno) {
		// The child names used by the tests are Telo, Hlava, Ruka L and Noha P. The EnemyTarget on
		// that child is the object Mireni reports as zamirenyGameObject.
		return e.transform.Find(jmeno).GetComponent<EnemyTarget>();
	}

	// tah, ktery otoci pohled tak, aby skutecny zasah (s poklesem strely) mirel na bod, a chvile na ustaleni
	static void Zamer (Prostredi p, Vector3 cil) {
		Transform h = GameObject.FindWithTag("Player").transform;
		Ovladani o = h.GetComponent<Ovladani>();
		// The target is converted into the player's local frame. m.x and m.z then give the yaw and
		// the m.y part gives the pitch, both relative to the player's facing.
		Vector3 m = Quaternion.Inverse(h.rotation) * (cil - h.position);
		float x = Mathf.Atan2(m.x, m.z) * Mathf.Rad2Deg;
		// Pitch gets poklesStrely times the distance added to it, so the view is raised enough for
		// the real impact point, which drops, to land on the target rather than the line of sight.
		float y = Mathf.Atan2(m.y, new Vector2(m.x, m.z).magnitude) * Mathf.Rad2Deg + h.GetComponent<Mireni>().poklesStrely * m.magnitude;
		// k is the angle turned per drag unit in one frame. The drag sizes below are the missing
		// angle divided by k. Example: with a target yaw of 20, an otaceniX of 5 and a k of 3, the
		// drag is (20 - 5) / 3 = 5.
		float k = o.citlivostOtaceni * EngineHost.FrameStep;
		// InvariantCulture makes the numbers print with a dot as the decimal separator whatever
		// the machine's locale is.
		p.Prikaz(string.Format(CultureInfo.InvariantCulture, "drag {0} {1}", (x - o.otaceniX) / k, (y - o.otaceniY) / k));
		p.Prikaz("wait 1.5");
	}

	// zamiri, pocka na fire rate a stiskne tlacitko ("Dech" zadrzi dech a vystreli)
	static string Strel (Prostredi p, EnemyTarget cil, string tlacitko = "Vystrel") {
		Zamer(p, cil.transform.position);
		// This fails early if aiming missed the intended body part, so a later failure points at
		// the shot and not at Zamer.
		Assert.Equal(cil.gameObject, Hrac<Mireni>().zamirenyGameObject);
		p.Prikaz("wait 0.6");
		// The first tap on Dech holds the breath. tlacitko is then reset so that the second tap
		// fires with Vystrel.
		if (tlacitko == "Dech") {
			p.Prikaz("tap Dech");
			tlacitko = "Vystrel";
		}
		// The returned text is the output of the firing tap only. Callers search it for messages
		// such as "Vystrel normalni" or "Vystrel rizeny".
		return p.Prikaz("tap " + tlacitko);
	}

	// nacte misi, zastreli enemaka do casti a vrati popisek vysledku
	static string Dohraj (Prostredi p, string mise, Action<Engine, EngineEnemy> uprav, Func<Enemy[], Enemy> koho,
			string cast = "Telo", string tlacitko = "Vystrel") {
		// The same Prostredi is reused, so saved currencies and counters carry over between calls
		// within one test.
		Hraj(p, mise, uprav);
		Strel(p, Cast(koho(Enemaci()), cast), tlacitko);
		// Five seconds gives the result screen time to appear before its label is read.
		p.Prikaz("wait 5");
		return Text("Mise Popisek");
	}

	static string Text (string jmeno) {
		// GameObject.Find only returns active objects. When the object is hidden this throws,
		// which is why absence is checked through the screen output instead.
		return GameObject.Find(jmeno).GetComponent<Text>().text;
	}

	static string Material (Enemy e) {
		// The name of the first replaced material shows the enemy's look: "vojak" for the normal
		// skin and "termovize enemy" under thermal vision.
		return e.GetComponent<RagdollPrepinac>().cilNahrazovani[0].material.name;
	}

	static int Pocet (string jmeno) {
		// Instantiate appends "(Clone)" to object names, so counting names like "Krev(Clone)"
		// counts the effects that were spawned.
		return GameObject.FindObjectsOfType<Transform>().Count(t => t.name == jmeno);
	}
	#endregion

	#region start mise
	[Fact]
	public void StartMisePozicePohledEnemaciUkolTutorialVitr () {
		using Prostredi p = Mise("Mise NajdiKonkretnihoEnemyho", (e, ee) => ee.pocetSpawnu = 0);
		Transform start = GameObject.Find("StartPozice 2").transform;
		Transform h = GameObject.FindWithTag("Player").transform;
		Assert.Equal(start.position, h.position);
		Enemy[] enemaci = Enemaci();
		Assert.Equal(6, enemaci.Length);
		Assert.Single(enemaci, x => x.typEnemy == Enemy.TypEnemy.B);
		Assert.All(enemaci, x => Assert.Equal(0f, x.transform.position.y, 3));
		// pocatecni pohled miri na prvniho enemaka
		Assert.Equal("Telo", Hrac<Mireni>().zamirenyGameObject.name);
		string s = p.Prikaz("screen");
		Assert.Contains("Ukol Mise: DETECT ENEMY B", s);
		Assert.DoesNotContain("Vitr", s);
		Assert.DoesNotContain("Napoveda", s);

		// The same Prostredi is reused with wind added. The regex accepts three to five needed
		// kills because extraPotrebnychZabiti is left as the prefab has it.
		Hraj(p, "Mise Na Cas", (e, ee) => { e.silaVetru = 3; e.jakCastoMenitVitr = 2; });
		s = p.Prikaz("screen");
		Assert.Matches(@"Ukol Mise: 00:59 KILL ALL ENEMIES 0/[345]\n", s);
		Assert.Contains("Vitr Text", s);

		// Index 0 plus loading Menu and tapping Fight is the path that starts tutorial 1 instead
		// of a normal mission.
		PlayerPrefs.SetInt("tutorialIndex", 0);
		Application.LoadLevel("Menu");
		p.Prikaz("wait 0.5");
		p.Prikaz("tap Fight");
		p.Prikaz("wait 0.5");
		s = p.Prikaz("screen");
		Assert.Contains("Napoveda 1: DRAG TO AIM", s);
		Assert.Contains("Debug Jmeno Mise: DEBUG | Tutorial 1", s);
		Assert.Empty(EngineHost.Errors);
	}
	#endregion

	#region normalni vystrel
	[Fact]
	public void NormalniVystrelZabitiIkonkaVradeRagdollOdrazNabijeni () {
		using Prostredi p = Mise("Mise ZabijVsechny", Pocty(0, 0));
		Enemy[] e = Enemaci();
		// The magazine is expected to go from 3 to 2 after this shot. The follow-up shots continue
		// that count.
		string s = Strel(p, Cast(e[0], "Telo"));
		Assert.Contains("Vystrel normalni", s);
		Assert.Equal(1, Eng().pocetZabitych);
		Assert.True(e[0].zapocitan);
		Assert.False(e[0].GetComponent<Animator>().enabled);
		Assert.False(Cast(e[0], "Telo").GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(1, Pocet("Krev(Clone)"));
		s = p.Prikaz("screen");
		Assert.Contains("Naboje: 2", s);
		Assert.Contains("Zasah: BODY", s);
		Assert.Contains("Zasah Body: +30", s);

		// hlava do 3 s: rada zabiti a rozstrelena hlava
		Strel(p, Cast(e[1], "Hlava"));
		s = p.Prikaz("screen");
		Assert.Contains("Zasah: HEADSHOT", s);
		Assert.Contains("Zasah Vrade: 1 KILLS IN LINE", s);
		Assert.Equal("vojak rozstreleny Hlava", e[1].GetComponent<RagdollPrepinac>().cilNahrazovani[0].sharedMesh.name);
		Assert.Equal(1, Pocet("Krev Rozstreleni(Clone)"));

		// hned dalsi vystrel ceka na fire rate, pak mimo: odraz a prazdny zasobnik se nabiji
		p.Prikaz("tap Vystrel");
		Assert.Contains("Naboje: 1", p.Prikaz("screen"));
		// The point sits high above the scene, so the shot hits nothing and the last round leaves
		// the magazine empty.
		Zamer(p, new Vector3(0f, 90f, 60f));
		p.Prikaz("wait 0.5");
		Assert.Contains("Strelil mimo", p.Prikaz("tap Vystrel"));
		Assert.Equal(1, Pocet("Odraz Kulky(Clone)"));
		s = p.Prikaz("screen");
		Assert.Contains("Naboje: 0", s);
		Assert.Contains("RELOADING", s);
		// After the four-second reload the magazine is expected back at 3. The kill count is also
		// expected in EncryptedPlayerPrefs.
		p.Prikaz("wait 4");
		s = p.Prikaz("screen");
		Assert.Contains("Naboje: 3", s);
		Assert.DoesNotContain("RELOADING", s);
		Assert.Equal(2, Eng().pocetZabitych);
		Assert.Equal(2, EncryptedPlayerPrefs.GetInt("pocetZabitych"));
		Assert.Empty(EngineHost.Errors);
	}
	#endregion

	#region mireni
	[Fact]
	public void MireniTahMezeZoomVzdalenostPoklesVitrCitlivost () {
		using Prostredi p = Mise("Mise ZabijVsechny", Pocty(0, 0));
		Ovladani o = Hrac<Ovladani>();
		Transform kamera = Camera.main.transform;
		Mireni m = Hrac<Mireni>();
		// pohled na prvniho enemaka: vzdalenost v yardech, skutecny zasah pod primkou pohledu
		Assert.Matches(@"Vzdalenost: 2\d YARDS", p.Prikaz("screen"));
		RaycastHit rovne;
		Assert.True(Physics.Raycast(kamera.position, kamera.forward, out rovne));
		// Bullet drop puts the real impact between 0.02 and 0.2 below the point on the line of
		// sight.
		Assert.InRange(rovne.point.y - m.zamirenyKonec.y, 0.02f, 0.2f);

		Quaternion pred = kamera.rotation;
		// The test expects a drag of 10 to turn otaceniX and the camera by 30 degrees.
		p.Prikaz("drag 10 0 5");
		Assert.Equal(30f, o.otaceniX, 2);
		Assert.Equal(30f, Quaternion.Angle(pred, kamera.rotation), 1);
		// An oversized drag is expected to stop at 90 degrees across and 45 up, where the view
		// hits nothing and the distance reads Infinity.
		p.Prikaz("drag 100 100 2");
		Assert.Equal(90f, o.otaceniX);
		Assert.Equal(45f, o.otaceniY);
		Assert.Contains("Vzdalenost: Infinity", p.Prikaz("screen"));

		// zoom zuzi pohled a snizi citlivost
		p.Prikaz("slide Zoom 1");
		p.Prikaz("wait 3");
		Assert.InRange(Camera.main.fieldOfView, 18f, 19f);
		Assert.Equal(Hrac<Zoom>().citlivostMaxZoom, o.citlivostOtaceni);
		Assert.Contains("Zoom Text: ZOOM 3", p.Prikaz("screen"));

		// citlivost v pauze levelu
		p.Prikaz("tap Pauza");
		// One tap from the default 50 gives 60. The expected sensitivity is Lerp(0.3, 11.8, 0.6) =
		// 0.3 + 11.5 * 0.6 = 7.2, which replaces the lower zoomed value.
		p.Prikaz("tap Citlivost +");
		Assert.Contains("Citlivost: 60", p.Prikaz("screen"));
		Assert.Equal(60, PlayerPrefs.GetInt("nastaveniCitlivost"));
		Assert.Equal(Mathf.Lerp(0.3f, 11.8f, 0.6f), o.citlivostOtaceni, 3);
		p.Prikaz("tap Pokracovat");

		// vitr posune zasah do strany
		Hraj(p, "Mise ZabijVsechny", (e, ee) => { e.silaVetru = 5; e.jakCastoMenitVitr = 1; });
		p.Prikaz("wait 10");
		Assert.Contains("Vitr Text", p.Prikaz("screen"));
		kamera = Camera.main.transform;
		m = Hrac<Mireni>();
		Assert.True(Physics.Raycast(kamera.position, kamera.forward, out rovne));
		Assert.NotEqual(0f, Hrac<Vitr>().vyslednyVitr.x);
		// A horizontal gap of more than 0.001 between the line of sight and the real impact shows
		// that the wind moves the shot sideways.
		Assert.True(new Vector2(rovne.point.x - m.zamirenyKonec.x, rovne.point.z - m.zamirenyKonec.z).magnitude > 0.001f);
		Assert.Empty(EngineHost.Errors);
	}
	#endregion

	#region kulka kamera
	[Fact]
	public void KulkaKameraZastaveniVlnyZabitiNavratNabitiRizenaMinuti () {
		using Prostredi p = Mise("Mise ZabijVsechny", Pocty(0, 0));
		Enemy[] e = Enemaci();
		// Firing with the Kulka button is expected to fly one bullet-camera object. During the
		// flight the other enemy's animation is frozen, camera control is off and the Vystrel
		// button is hidden.
		Assert.Contains("Vystrel rizeny", Strel(p, Cast(e[0], "Telo"), "Kulka"));
		Assert.Equal(1, Pocet("Kulka(Clone)"));
		Assert.Equal(0f, e[1].GetComponent<Animator>().speed);
		Assert.False(Hrac<Ovladani>().muzuOvladatKameru);
		Assert.DoesNotContain("[Vystrel]", p.Prikaz("screen"));
		p.Prikaz("wait 0.5");
		Assert.True(Pocet("Tlakova Vlna(Clone)") > 0);
		p.Prikaz("wait 2");
		// After the flight the kill is expected to count as a controlled kill, the bullet to be
		// gone and the animation and fire button to be back.
		Assert.Equal(1, Eng().pocetZabitychMirenou);
		Assert.True(e[0].zapocitan);
		Assert.Equal(0, Pocet("Kulka(Clone)"));
		Assert.Equal(1f, e[1].GetComponent<Animator>().speed);
		Assert.Contains("[Vystrel]", p.Prikaz("screen"));

		// dalsi kulka az po nabiti; rizena ukaze laser a tah ji stoci nad cil, z levelu vyleti
		Strel(p, Cast(e[1], "Telo"), "Rizena Kulka");
		Assert.Equal(0, Pocet("Kulka(Clone)"));
		p.Prikaz("wait 4");
		p.Prikaz("tap Rizena Kulka");
		Assert.True(Hrac<Laser>().line.enabled);
		Transform k = GameObject.Find("Kulka(Clone)").transform;
		Quaternion r = k.rotation;
		// Dragging up while the guided bullet flies is expected to turn it by 13 to 14 degrees,
		// enough to pass over the enemy and leave the level as a miss.
		p.Prikaz("drag 0 100 8");
		Assert.InRange(Quaternion.Angle(r, k.rotation), 13f, 14f);
		string s = p.Prikaz("wait 5");
		Assert.Contains("Kulka netrefila", s);
		Assert.False(e[1].zapocitan);
		Assert.False(Hrac<Laser>().line.enabled);
		Assert.True(Hrac<Ovladani>().muzuOvladatKameru);
		Assert.Empty(EngineHost.Errors);
	}
	#endregion

	#region nadech
	[Fact]
	public void NadechZabitiSeZadrzenymDechemDojdeSamADoplniSe () {
		using Prostredi p = Mise("Mise ZabijVsechny", Pocty(0, 0));
		Nadech n = Hrac<Nadech>();
		// A kill made while holding the breath is expected in pocetZabitychSnadechem, with the
		// breath released by the shot.
		Strel(p, Cast(Enemaci()[0], "Telo"), "Dech");
		Assert.Equal(1, Eng().pocetZabitychSnadechem);
		Assert.False(n.dechZadrzen);
		p.Prikaz("wait 8");
		Assert.Equal(1f, n.vyplnNadechu.image.fillAmount);

		p.Prikaz("tap Dech");
		Assert.True(n.dechZadrzen);
		Assert.Equal("Bez Shaku", Hrac<Shake>().shakeAnimator.lastTrigger);
		// Holding is expected to last between 2.8 and 3.1 seconds, which fits the breath value of
		// 3 that the first launch stores.
		p.Prikaz("wait 2.8");
		Assert.True(n.dechZadrzen);
		p.Prikaz("wait 0.3");
		Assert.False(n.dechZadrzen);
		Assert.Matches("Dech Vypln: \\d %", p.Prikaz("screen"));
		p.Prikaz("wait 8.1");
		Assert.Equal(1f, n.vyplnNadechu.image.fillAmount);
		Assert.Empty(EngineHost.Errors);
	}
	#endregion

	#region termovize
	[Fact]
	public void TermovizeNaZiveEnemakyNaCasPakDobijeni () {
		using Prostredi p = Mise("Mise ZabijVsechny", Pocty(0, 0));
		Enemy[] e = Enemaci();
		ColorCorrectionCurves cc = Camera.main.GetComponent<ColorCorrectionCurves>();
		// The first enemy is killed before thermal vision starts. The test then expects only the
		// living enemies to switch to the thermal material while the dead one keeps "vojak".
		Strel(p, Cast(e[0], "Telo"));
		p.Prikaz("tap Termovize");
		Assert.True(cc.enabled);
		Assert.Equal("vojak", Material(e[0]));
		Assert.All(e.Skip(1), x => Assert.Equal("termovize enemy", Material(x)));
		p.Prikaz("wait 5");
		Assert.False(cc.enabled);
		Assert.All(e, x => Assert.Equal("vojak", Material(x)));
		// Tapping right after thermal vision ends changes nothing. Only after 30 more seconds does
		// the tap work again.
		p.Prikaz("tap Termovize");
		Assert.Equal("vojak", Material(e[1]));
		p.Prikaz("wait 30");
		p.Prikaz("tap Termovize");
		Assert.Equal("termovize enemy", Material(e[1]));
		Assert.Empty(EngineHost.Errors);
	}
	#endregion

	#region letecky utok
	[Fact]
	public void LeteckyUtokRaketyZabijiUkonciMisiUberouSupportPriNuleNic () {
		using Prostredi p = Mise("Mise ZabijVsechny", Pocty(0, 0));
		// With the default support of zero the first tap spawns no rockets. After support is set
		// to 2, one tap is expected to launch six rockets and leave 1.
		p.Prikaz("tap Letecky Utok");
		Assert.Equal(0, Pocet("Raketa(Clone)"));
		EncryptedPlayerPrefs.SetFloat("support", 2);
		p.Prikaz("tap Letecky Utok");
		Assert.Equal(6, Pocet("Raketa(Clone)"));
		Assert.Equal(1f, EncryptedPlayerPrefs.GetFloat("support"));
		Assert.Contains("Support: 1", p.Prikaz("screen"));
		Assert.Contains("Raketa narazila", p.Prikaz("wait 6"));
		Assert.All(Enemaci(), x => Assert.True(x.zapocitan));
		Assert.Equal("ALL ENEMIES ARE DEAD", Text("Mise Popisek"));
		Assert.Empty(EngineHost.Errors);
	}
	#endregion

	#region enemaci
	// mise, kde enemaci casto meni chovani a kazdy zasah bere 10
	static Action<Engine, EngineEnemy> Utocici (bool nesmrtelnost) {
		// Pocty(0, 0) is reused and short behaviour timings are added on top. The
		// EncryptedPlayerPrefs writes also run inside the closure, so they happen when Hraj
		// applies it, just before Level loads.
		return (e, ee) => {
			Pocty(0, 0)(e, ee);
			e.nesmrtelnost = nesmrtelnost;
			ee.jakCastoMenimChovani = 0.2f;
			ee.jakDlouhoVykukuje = 0.2f;
			ee.dalsiChovaniMin = 0.1f;
			ee.dalsiChovaniMax = 0.2f;
			ee.jakCastoUbiraZivoty = 1f;
			EncryptedPlayerPrefs.SetInt("pocetSplnenychMisi", 60);
			EncryptedPlayerPrefs.SetFloat("zivoty1", 20);
			EncryptedPlayerPrefs.SetFloat("armor1", 10);
			EncryptedPlayerPrefs.SetFloat("zivoty2", 0);
			// Putting the next life refill an hour ahead keeps life from growing during the test.
			// Together with 20 life and 10 armor, the screen is expected to show 30.
			EncryptedPlayerPrefs.SetString("kdyPridatDalsiZivoty", DateTime.Now.AddHours(1).ToString());
		};
	}

	[Fact]
	public void EnemakUtociVarovaniTrailyArmorPrvniSmrtPomocnikNesmrtelnost () {
		using Prostredi p = Mise("Mise ZabijVsechny", Utocici(false));
		// This message is printed while the level loads and not by any command, so it is read from
		// Vypsano.
		Assert.Contains("Sance na utok je: 15", p.Vypsano);
		string s = p.Prikaz("screen");
		Assert.Contains("Zivoty Hlavniho: 30", s);
		Assert.DoesNotContain("[Termovize]", s);
		Assert.DoesNotContain("[Letecky Utok]", s);
		Zivoty z = Hrac<Zivoty>();
		Assert.Equal(0.9f, z.ublizeniKraje.alpha, 3);
		bool varovani = false, trail = false, zvuk = false;
		// The loop runs for at most 300 steps of 0.1 s, which is 30 seconds, or until life hits
		// zero. The flags are OR-ed because warnings, trails and sounds are short-lived.
		for (int i = 0; i < 300 && z.zivotyHlavniho > 0; i++) {
			p.Prikaz("wait 0.1");
			varovani |= Pocet("Ikonka Varovani(Clone)") > 0;
			trail |= Pocet("Trail Strelby(Clone)") > 0;
			zvuk |= Enemaci().Any(x => x.au.isPlaying);
			// While armor remains, life must stay at 20, which means armor absorbs hits first.
			if (z.armorHlavniho > 0) {
				Assert.Equal(20f, z.zivotyHlavniho);
			}
		}
		Assert.True(varovani && trail && zvuk);
		p.Prikaz("wait 0.5");
		Assert.Equal("YOU ARE DEAD", Text("Mise Popisek"));
		Assert.Equal(0f, EncryptedPlayerPrefs.GetFloat("zivoty1"));

		// With nesmrtelnost the enemy still logs its attack, but life and armor are expected to
		// stay at 20 and 10.
		Hraj(p, "Mise ZabijVsechny", Utocici(true));
		Assert.Contains("Enemy bude utocit", p.Prikaz("wait 20"));
		Assert.Equal(20f, Hrac<Zivoty>().zivotyHlavniho);
		Assert.Equal(10f, Hrac<Zivoty>().armorHlavniho);
		Assert.Empty(EngineHost.Errors);
	}
	#endregion

	#region detekce
	[Fact]
	public void DetekceNaplniIkonkuUkazeTypAUkonciMisi () {
		using Prostredi p = Mise("Mise NajdiKonkretnihoEnemyho", Pocty(5, 0));
		Enemy b = Enemaci().First(x => x.typEnemy == Enemy.TypEnemy.B);
		Zamer(p, Cast(b, "Telo").transform.position);
		GUIDetekceIkonka d = b.guiUkazatelDetekceIkonka;
		// After Zamer's 1.5-second wait the detection bar is expected to be partly filled. Another
		// 0.6 s completes it and shows the type B mark.
		Assert.InRange(d.ukazatelDetekce.fillAmount, 0.5f, 0.99f);
		Assert.False(d.typB.activeSelf);
		p.Prikaz("wait 0.6");
		Assert.True(d.typB.activeSelf);
		Assert.False(d.detekcePanel.activeSelf);
		p.Prikaz("wait 3");
		Assert.Equal("B WAS DETECTED", Text("Mise Popisek"));
		Assert.Empty(EngineHost.Errors);
	}
	#endregion

	#region vysledek mise
	[Fact]
	public void UkolyPodleCastiTelaDechuAKulkyUspechANeuspech () {
		using Prostredi p = new Prostredi();
		// One Prostredi runs every mission in turn. Each pair plays the mission once with the
		// required body part or button and once with a plain body shot or the wrong part.
		Func<Enemy[], Enemy> prvni = e => e[0];
		Assert.Equal("ENEMIES ARE DEAD", Dohraj(p, "Mise ZabijHeadshotem", Pocty(1, 1), prvni, "Hlava"));
		// posledni zabiti normalnim vystrelem se stane kulkou kamerou
		Assert.Contains("Vystrel rizeny", p.Vypsano);
		Assert.Equal("YOU HAVE TO AIM FOR THE HEAD", Dohraj(p, "Mise ZabijHeadshotem", Pocty(1, 1), prvni));
		Assert.Equal("ENEMIES ARE DEAD", Dohraj(p, "Mise ZabijLimb", Pocty(1, 1), prvni, "Ruka L"));
		Assert.Equal("YOU HAVE TO SHOOT THE LIMBS", Dohraj(p, "Mise ZabijLimb", Pocty(1, 1), prvni, "Hlava"));
		// With zero needed kills the expected label is "ALL ENEMIES ARE DEAD". With one needed
		// kill the pairs above expect "ENEMIES ARE DEAD".
		Assert.Equal("ALL ENEMIES ARE DEAD", Dohraj(p, "Mise ZabijBody", Pocty(1, 0), prvni));
		Assert.Equal("YOU HAVE TO SHOOT THE BODY", Dohraj(p, "Mise ZabijBody", Pocty(1, 0), prvni, "Noha P"));
		Assert.Equal("ENEMIES ARE DEAD", Dohraj(p, "Mise ZabijsNadechem", Pocty(1, 1), prvni, "Telo", "Dech"));
		Assert.Equal("YOU HAVE TO HOLD YOUR BREATH", Dohraj(p, "Mise ZabijsNadechem", Pocty(1, 1), prvni));
		Assert.Equal("ENEMIES ARE DEAD", Dohraj(p, "Mise ZabijMirenou", Pocty(1, 1), prvni, "Telo", "Kulka"));
		Assert.Equal("YOU HAVE TO USE CONTROLLED FIRE", Dohraj(p, "Mise ZabijMirenou", Pocty(1, 1), prvni));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void UkolyPodleTypuKonkretniNajdiCastPoporade () {
		using Prostredi p = new Prostredi();
		// typ turns an enemy type into a selector that picks the first enemy of that type from a
		// snapshot.
		Func<Enemy.TypEnemy, Func<Enemy[], Enemy>> typ = t => e => e.First(x => x.typEnemy == t);
		Assert.Equal("OFFICER IS STILL ALIVE", Dohraj(p, "Mise ZabijKonkretnihoEnemyho", Pocty(4, 1),
			e => e.First(x => x.typEnemy != Enemy.TypEnemy.Officer)));
		Assert.Equal("OFFICER IS DEAD", Dohraj(p, "Mise ZabijKonkretnihoEnemyho", Pocty(4, 1), typ(Enemy.TypEnemy.Officer)));
		// A detection time of 10 s cannot finish during aiming, so shooting B ends the mission
		// with B undetected.
		Assert.Equal("B WAS NOT DETECTED", Dohraj(p, "Mise NajdiKonkretnihoEnemyho",
			(e, ee) => { Pocty(5, 0)(e, ee); ee.jakDlouhoDetekujiEnemyho = 10; }, typ(Enemy.TypEnemy.B)));
		Assert.Equal("ENEMIES ARE DEAD", Dohraj(p, "Mise ZabijCast", Pocty(2, 1), e => e[1]));

		// A null uprav keeps the prefab values unchanged. Enemaci is read again before each shot
		// because the chosen enemy changes in each round.
		Hraj(p, "Mise ZabijPoporade", null);
		Assert.Contains("KILL ENEMIES IN ORDER A B C", Text("Ukol Mise"));
		foreach (Enemy.TypEnemy t in new[] { Enemy.TypEnemy.A, Enemy.TypEnemy.B, Enemy.TypEnemy.C }) {
			Strel(p, Cast(typ(t)(Enemaci()), "Telo"));
		}
		p.Prikaz("wait 5");
		Assert.Equal("ALL ENEMIES WERE KILLED", Text("Mise Popisek"));
		// Shooting B first breaks the A B C order.
		Assert.Equal("ENEMIES WERE NOT KILLED IN ORDER", Dohraj(p, "Mise ZabijPoporade", null, typ(Enemy.TypEnemy.B)));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void VysledkyPoctyBodyBonusyUlozeniACasovyLimit () {
		using Prostredi p = new Prostredi();
		// extraReward is set on the MissionManager inside the closure, so it is in place before
		// Level loads.
		Action<Engine, EngineEnemy> bezExtra = (e, ee) => { Pocty(1, 0)(e, ee); Mm().extraReward = false; };
		Assert.Equal("ALL ENEMIES ARE DEAD", Dohraj(p, "Mise ZabijVsechny", bezExtra, e => e[0], "Hlava"));
		string s = p.Prikaz("screen");
		Assert.Contains("Mise Uspesny: MISSION COMPLETE", s);
		Assert.Contains("Mise Pocty: 1x | 0x | 0x", s);
		Assert.Contains("Mise Body: +50 | +0 | +0", s);
		Assert.Contains("Bonus Normal: +50", s);
		Assert.DoesNotContain("Bonus Support", s);
		// The starting 100, plus a headshot worth 50, plus a bonus of 50, gives the expected total
		// of 200. Gold stays at the starting 5.
		Assert.Contains("Celkem Normal: 200", s);
		Assert.Contains("Celkem Gold: 5", s);
		Assert.Contains("Celkem Support: 0", s);
		Assert.Equal(200, EncryptedPlayerPrefs.GetInt("menaNormalni"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("pocetSplnenychMisi"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("Mise ZabijVsechny"));

		// nabidnute extra odmeny: support navic
		Dohraj(p, "Mise ZabijVsechny", (e, ee) => { Pocty(1, 0)(e, ee); Mm().extraReward = true; }, e => e[0]);
		s = p.Prikaz("screen");
		Assert.Contains("Mise Pocty: 0x | 0x | 1x", s);
		Assert.Contains("Bonus Support: +1", s);
		// The body shot is counted in the third column, and normal money is expected to rise by 80
		// to 280. The extra reward adds one support.
		Assert.Contains("Celkem Normal: 280", s);
		Assert.Contains("Celkem Support: 1", s);
		Assert.Equal(1f, EncryptedPlayerPrefs.GetFloat("support"));
		Assert.Equal(2, EncryptedPlayerPrefs.GetInt("pocetSplnenychMisi"));

		// casovy limit: odpocet v ukolu, po vyprseni neuspech bez odmen
		Hraj(p, "Mise Na Cas", (e, ee) => { Pocty(1, 0)(e, ee); e.casNaMisi = 2; });
		// With casNaMisi at 2, the countdown reads 00:01 after Hraj's half-second wait. Two more
		// seconds end the mission as a failure, and money and the mission count stay at 280 and 2.
		Assert.StartsWith("00:01 KILL ALL ENEMIES 0/1", Text("Ukol Mise"));
		p.Prikaz("wait 2");
		s = p.Prikaz("screen");
		Assert.Contains("Mise Popisek: TIME'S OUT", s);
		Assert.Contains("Mise Neuspesny: MISSION FAILED", s);
		Assert.Equal(280, EncryptedPlayerPrefs.GetInt("menaNormalni"));
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("Mise Na Cas"));
		Assert.Equal(2, EncryptedPlayerPrefs.GetInt("pocetSplnenychMisi"));
		Assert.Empty(EngineHost.Errors);
	}
	#endregion

	#region tutorialy
	[Fact]
	public void TutorialNeuspechZnovuUspechDalsiPoPoslednimMenu () {
		using Prostredi p = new Prostredi();
		// The first tutorial prefab gets a one-second time limit, so tapping Fight on a fresh
		// launch fails it. tutorialIndex is expected to stay 0.
		Engine t1 = Mm().miseTutorialy[0].GetComponent<Engine>();
		t1.miseOmezenaCasem = true;
		t1.casNaMisi = 1;
		p.Prikaz("tap Fight");
		p.Prikaz("wait 2");
		string s = p.Prikaz("screen");
		Assert.Contains("Tutorial Neuspesny: FAILED", s);
		Assert.Contains("Dalsi Tutorial Text: TRY AGAIN", s);
		Assert.Equal(0, PlayerPrefs.GetInt("tutorialIndex"));

		t1.miseOmezenaCasem = false;
		// The first Dalsi Tutorial tap retries tutorial 1 and the second one moves on to tutorial
		// 2. After the second success tutorialIndex is expected to be -1, and the next tap leads
		// back to Menu.
		for (int i = 1; i <= 2; i++) {
			p.Prikaz("tap Dalsi Tutorial");
			p.Prikaz("wait 0.5");
			s = p.Prikaz("screen");
			Assert.Contains("Napoveda " + i, s);
			Assert.Contains("DEBUG | Tutorial " + i, s);
			Strel(p, Cast(Enemaci()[0], "Telo"));
			p.Prikaz("wait 4");
			s = p.Prikaz("screen");
			Assert.Contains("Tutorial Uspesny: WELL DONE", s);
			Assert.Contains("Dalsi Tutorial Text: CONTINUE", s);
		}
		Assert.Equal(-1, PlayerPrefs.GetInt("tutorialIndex"));
		p.Prikaz("tap Dalsi Tutorial");
		p.Prikaz("wait 0.5");
		Assert.Contains("== Menu ==", p.Prikaz("screen"));
		Assert.Empty(EngineHost.Errors);
	}
	#endregion

	#region pauza, quit, continue
	[Fact]
	public void PauzaEscapePokracovatContinueKartyBackQuit () {
		using Prostredi p = Mise("Mise ZabijVsechny", (e, ee) => { Pocty(1, 0)(e, ee); PlayerPrefs.SetInt("everyplay", 1); });
		p.Prikaz("tap Pauza");
		Assert.Equal(0f, Time.timeScale);
		string s = p.Prikaz("screen");
		Assert.Contains("Pauza Text: PAUSE", s);
		Assert.DoesNotContain("[Vystrel]", s);
		Assert.Contains("Everyplay sdilim video", p.Prikaz("tap Sdilet Video"));
		// The first escape is expected to leave the pause. The second one pauses again, so
		// Pokracovat has a pause to close.
		p.Prikaz("key escape");
		Assert.Equal(1f, Time.timeScale);
		Assert.DoesNotContain("PAUSE", p.Prikaz("screen"));
		p.Prikaz("key escape");
		p.Prikaz("tap Pokracovat");
		Assert.Equal(1f, Time.timeScale);

		Strel(p, Cast(Enemaci()[0], "Telo"));
		p.Prikaz("wait 5");
		// Continue on the result screen is expected to show an ad and then the mission cards in
		// place of the result. Back returns to the result.
		Assert.Contains("Reklama zobrazeni Chartboost", p.Prikaz("tap Continue"));
		s = p.Prikaz("screen");
		Assert.DoesNotContain("Mise Popisek", s);
		Assert.Matches("Popis 1: .+\n(.|\n)*Popis 2: .+\n(.|\n)*Popis 3: .+\n", s);
		p.Prikaz("tap Back");
		Assert.Contains("Mise Popisek", p.Prikaz("screen"));
		p.Prikaz("tap Continue");
		// The description on card 2 is read before its mission starts, so it can be compared with
		// the description the new current mission gives.
		string popis = Text("Popis 2");
		p.Prikaz("tap Hrat 2");
		p.Prikaz("wait 0.5");
		Assert.Equal(popis, Mm().miseAktualni.GetComponent<EnginePopisky>().NastavSpravnyPopisek());
		Assert.Equal("DEBUG | " + Mm().miseAktualni.name, Text("Debug Jmeno Mise"));
		Assert.Equal(1f, Time.timeScale);

		p.Prikaz("tap Pauza");
		p.Prikaz("tap Quit");
		p.Prikaz("wait 0.5");
		s = p.Prikaz("screen");
		Assert.Contains("== Menu ==", s);
		Assert.Contains("[Zbrane]", s);
		Assert.DoesNotContain("[Fight]", s);
		Assert.Empty(EngineHost.Errors);
	}
	#endregion
}
