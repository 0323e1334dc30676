/*
 * Testy uloh 15-26 (scena Level): kazda uloha kratkym testem pres prikazy startu (tap, drag, wait, screen),
 * uloha 24 pro vsech deset ukolu mise a casovy limit, pribuzne pripady spolu.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TestyLevel {

	#region Pomocne metody
	static MissionManager Mm () {
		return GameObject.FindWithTag("MissionManager").GetComponent<MissionManager>();
	}

	static Engine Eng () {
		return GameObject.FindWithTag("Engine").GetComponent<Engine>();
	}

	static T Hrac<T> () {
		return GameObject.FindWithTag("Player").GetComponent<T>();
	}

	// mise s danym poctem enemaku a potrebnych zabiti, bez vetru a nahodnych navic
	static Action<Engine, EngineEnemy> Pocty (int spawnu, int potreba) {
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
		PlayerPrefs.SetInt("tutorialIndex", -1);
		GameObject m = Mm().mise.Find(x => x.name == mise);
		uprav?.Invoke(m.GetComponent<Engine>(), m.GetComponent<EngineEnemy>());
		Mm().miseAktualni = m;
		Application.LoadLevel("Level");
		p.Prikaz("wait 0.5");
	}

	static Prostredi Mise (string mise, Action<Engine, EngineEnemy> uprav = null) {
		Prostredi p = new Prostredi();
		Hraj(p, mise, uprav);
		return p;
	}

	static Enemy[] Enemaci () {
		return Eng().GetComponent<EngineEnemy>().enemy.ToArray();
	}

	static EnemyTarget Cast (Enemy e, string jmeno) {
		return e.transform.Find(jmeno).GetComponent<EnemyTarget>();
	}

	// tah, ktery otoci pohled tak, aby skutecny zasah (s poklesem strely) mirel na bod, a chvile na ustaleni
	static void Zamer (Prostredi p, Vector3 cil) {
		Transform h = GameObject.FindWithTag("Player").transform;
		Ovladani o = h.GetComponent<Ovladani>();
		Vector3 m = Quaternion.Inverse(h.rotation) * (cil - h.position);
		float x = Mathf.Atan2(m.x, m.z) * Mathf.Rad2Deg;
		float y = Mathf.Atan2(m.y, new Vector2(m.x, m.z).magnitude) * Mathf.Rad2Deg + h.GetComponent<Mireni>().poklesStrely * m.magnitude;
		float k = o.citlivostOtaceni * EngineHost.FrameStep;
		p.Prikaz(string.Format(CultureInfo.InvariantCulture, "drag {0} {1}", (x - o.otaceniX) / k, (y - o.otaceniY) / k));
		p.Prikaz("wait 1.5");
	}

	static string Strel (Prostredi p, EnemyTarget cil, string tlacitko = "Vystrel") {
		Zamer(p, cil.transform.position);
		Mireni mi = Hrac<Mireni>();
		Assert.True(cil.gameObject == mi.zamirenyGameObject, cil.transform.position + " " + cil.enemy.transform.position + " zasah " + mi.zamirenyKonec + " " + mi.zamirenyGameObject.transform.root.position + " kamera " + Camera.main.transform.position + " " + Camera.main.transform.forward);
		return p.Prikaz("tap " + tlacitko);
	}

	static int Pocet (string jmeno) {
		return GameObject.FindObjectsOfType<Transform>().Count(t => t.name == jmeno);
	}
	#endregion

	#region Uloha 15: start mise
	[Fact]
	public void U15_StartMisePozicePohledEnemaciUkolTutorialVitr () {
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

		Hraj(p, "Mise Na Cas", (e, ee) => { e.silaVetru = 3; e.jakCastoMenitVitr = 2; });
		s = p.Prikaz("screen");
		Assert.Matches(@"Ukol Mise: 00:59 KILL ALL ENEMIES 0/[345]\n", s);
		Assert.Contains("Vitr Text", s);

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

	#region Uloha 17: normalni vystrel
	[Fact]
	public void U17_NormalniVystrelZabitiIkonkaVradeRagdollOdrazNabijeni () {
		using Prostredi p = Mise("Mise ZabijVsechny", Pocty(0, 0));
		Enemy[] e = Enemaci();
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
		p.Prikaz("wait 0.5");
		Strel(p, Cast(e[1], "Hlava"));
		s = p.Prikaz("screen");
		Assert.Contains("Zasah: HEADSHOT", s);
		Assert.Contains("Zasah Vrade: 1 KILLS IN LINE", s);
		Assert.Equal("vojak rozstreleny Hlava", e[1].GetComponent<RagdollPrepinac>().cilNahrazovani[0].sharedMesh.name);
		Assert.Equal(1, Pocet("Krev Rozstreleni(Clone)"));

		// hned dalsi vystrel ceka na fire rate, pak mimo: odraz a prazdny zasobnik se nabiji
		p.Prikaz("tap Vystrel");
		Assert.Contains("Naboje: 1", p.Prikaz("screen"));
		Zamer(p, new Vector3(0f, 90f, 60f));
		p.Prikaz("wait 0.5");
		Assert.Contains("Strelil mimo", p.Prikaz("tap Vystrel"));
		Assert.Equal(1, Pocet("Odraz Kulky(Clone)"));
		s = p.Prikaz("screen");
		Assert.Contains("Naboje: 0", s);
		Assert.Contains("RELOADING", s);
		p.Prikaz("wait 4");
		s = p.Prikaz("screen");
		Assert.Contains("Naboje: 3", s);
		Assert.DoesNotContain("RELOADING", s);
		Assert.Equal(2, Eng().pocetZabitych);
		Assert.Empty(EngineHost.Errors);
	}
	#endregion
}
