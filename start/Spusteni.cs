/*
 * Start hry: zaregistruje sceny v poradi buildu (0 Init, 1 Menu, 2 Level), nacte scenu 0 jako engine a pak cte
 * prikazy ze standardniho vstupu, jeden na radek: tap, toggle, slide, drag, key escape, wait, screen, quit.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Globalization;
using System.Linq;

public static class Spusteni {

	public static void Main (string[] args) {
		// The prefs path comes from UNITY_PREFS, or "hra.prefs" when that variable is unset.
		// EngineHost is reset before any other engine call.
		EngineHost.Reset(Environment.GetEnvironmentVariable("UNITY_PREFS") ?? "hra.prefs");
		EngineHost.ApplySettings();
		// Real-time waiting stays on unless UNITY_FAST is exactly "1".
		EngineHost.RealTime = Environment.GetEnvironmentVariable("UNITY_FAST") != "1";
		// Scenes are registered before LoadFirstScene runs.
		RegistrujSceny();
		EngineHost.LoadFirstScene();
		EngineHost.Wait(0.5f);
		string radek;
		// Reading stops at the end of input or at quit, and PlayerPrefs.Save runs in both cases.
		while ((radek = Console.ReadLine()) != null) {
			if (!Proved(radek)) break;
		}
		PlayerPrefs.Save();
	}

	public static void RegistrujSceny () {
		EngineHost.RegisterScene("Init", ScenaInit.Postav);
		EngineHost.RegisterScene("Menu", ScenaMenu.Postav);
		EngineHost.RegisterScene("Level", ScenaLevel.Postav);
	}

	// provede jeden prikaz, vraci false pro quit
	public static bool Proved (string radek) {
		// Empty entries are dropped, so repeated spaces collapse. For example, "tap  Play  Button"
		// gives ["tap","Play","Button"], and the name becomes "Play Button".
		string[] c = radek.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with # are skipped and do not stop the loop.
		if (c.Length == 0 || c[0].StartsWith("#")) return true;
		string jmeno = string.Join(" ", c.Skip(1));
		try {
			switch (c[0]) {
				case "tap":
					Button b = Najdi<Button>(jmeno);
					if (b == null) break;
					// A button that is not interactable is reported and not clicked.
					if (!b.interactable) { Console.WriteLine("Tlacitko '" + jmeno + "' nejde stisknout"); break; }
					b.onClick.Invoke();
					EngineHost.Frame();
					break;
				case "toggle":
					Toggle t = Najdi<Toggle>(jmeno);
					if (t == null) break;
					t.isOn = !t.isOn;
					EngineHost.Frame();
					break;
				case "slide":
					// For slide, the last token is the value and the tokens between are the name.
					// For example, "slide Music Volume 0.5" sets "Music Volume" to 0.5.
					jmeno = string.Join(" ", c.Skip(1).Take(c.Length - 2));
					Slider s = Najdi<Slider>(jmeno);
					if (s == null) break;
					s.value = Cislo(c[c.Length - 1]);
					EngineHost.Frame();
					break;
				case "drag":
					Vector2 posun = new Vector2(Cislo(c[1]), Cislo(c[2]));
					// The drag starts at 30% of screen width and 50% of height. Each step moves by
					// (dx, dy), sends a touch with that delta and runs one frame. For example,
					// "drag 10 0 3" ends 30 px to the right after three frames; a missing count
					// means one step.
					Vector2 pozice = new Vector2(Screen.width * 0.3f, Screen.height * 0.5f);
					for (int i = c.Length > 3 ? int.Parse(c[3]) : 1; i > 0; i--) {
						pozice += posun;
						EngineHost.Touch(pozice, posun);
						EngineHost.Frame();
					}
					break;
				case "key":
					// Only escape is accepted, in any letter case.
					if (jmeno.ToLower() != "escape") { Console.WriteLine("Neznama klavesa '" + jmeno + "'"); break; }
					EngineHost.KeyDown(KeyCode.Escape);
					EngineHost.Frame();
					break;
				case "wait":
					EngineHost.Wait(Cislo(c[1]));
					break;
				case "screen":
					Console.Write(Obrazovka());
					break;
				case "quit":
					return false;
				default:
					Console.WriteLine("Neznamy prikaz '" + c[0] + "' (tap, toggle, slide, drag, key escape, wait, screen, quit)");
					break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
			Console.WriteLine("Spatny prikaz '" + radek.Trim() + "'");
		}
		return true;
	}

	static float Cislo (string s) {
		// The invariant culture makes "0.5" parse the same whatever the machine's locale.
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	// nejnovejsi aktivni prvek s danym jmenem
	static T Najdi<T> (string jmeno) where T : Selectable {
		// Takes the last match among components whose name matches and that are enabled. On a miss
		// it prints a message and returns null, and each caller then skips the command.
		T prvek = UnityEngine.Object.FindObjectsOfType<T>().LastOrDefault(x => x.name == jmeno && x.enabled);
		if (prvek == null) Console.WriteLine("Na obrazovce neni '" + jmeno + "'");
		return prvek;
	}

	// co by ukazal telefon: jmeno sceny a aktivni UI pod platny
	public static string Obrazovka () {
		var sb = new System.Text.StringBuilder("== " + Application.loadedLevelName + " ==\n");
		// co je ve stredu pohledu kamery (telefon ukazuje scenu, text jen jmeno objektu)
		RaycastHit hit;
		// Casts a ray along the main camera's forward direction and names the hit object and its
		// root.
		if (Camera.main != null && Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit)) {
			sb.Append("Zamerovac: " + hit.transform.root.name + " / " + hit.transform.name + "\n");
		}
		foreach (Canvas platno in UnityEngine.Object.FindObjectsOfType<Canvas>()) {
			// Only root canvases are walked. Nested canvases are printed as part of their parent's
			// tree.
			if (platno.transform.parent == null) Vypis(platno.transform, 0, sb);
		}
		return sb.ToString();
	}

	static void Vypis (Transform tr, int hloubka, System.Text.StringBuilder sb) {
		// An object that is inactive is skipped together with its whole subtree.
		if (!tr.gameObject.activeSelf) return;
		string odsazeni = new string(' ', hloubka * 2), popis = null;
		Text text = tr.GetComponent<Text>();
		Image obrazek = tr.GetComponent<Image>();
		// The first matching kind wins, in the order Button, Toggle, Slider, Text, Image. An image
		// is shown only when partly filled; for example, fillAmount 0.75 prints "Name: 75 %".
		if (tr.GetComponent<Button>() != null) popis = "[" + tr.name + "]" + (tr.GetComponent<Button>().interactable ? "" : " (nejde)");
		else if (tr.GetComponent<Toggle>() != null) popis = tr.name + ": " + (tr.GetComponent<Toggle>().isOn ? "ON" : "OFF");
		else if (tr.GetComponent<Slider>() != null) popis = tr.name + ": " + tr.GetComponent<Slider>().value.ToString("0.00", CultureInfo.InvariantCulture);
		else if (text != null && text.enabled && text.text.Length > 0) popis = tr.name + ": " + text.text.Replace("\n", " | ");
		else if (obrazek != null && obrazek.enabled && obrazek.fillAmount < 1f) popis = tr.name + ": " + (int)(obrazek.fillAmount * 100) + " %";
		if (popis != null) sb.Append(odsazeni + popis + "\n");
		// Indentation grows only below printed objects, so unprinted containers add no depth.
		foreach (Transform dite in tr) Vypis(dite, popis != null ? hloubka + 1 : hloubka, sb);
	}
}
