// Stand-in for the Unity player loop: the stand-in engine's own host API. It registers scenes in build order,
// loads them (LoadLevel at the end of the frame, LoadLevelAdditive at once), runs fixed frames (Start, Update,
// triggers, Invoke, coroutines, delayed Destroy) and feeds input one frame at a time. Not Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		public const float FrameStep = 1f / 30f;
		// When true, each frame waits for the wall clock, as a phone does (the start sets it; tests run at full speed).
		public static bool RealTime;
		public static RuntimePlatform Platform = RuntimePlatform.Android;
		public static NetworkReachability Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		// Every exception a script threw, as the engine's console would log it.
		public static readonly List<string> Errors = new List<string>();

		internal static List<GameObject> objects = new List<GameObject>();
		internal static int holdAwake;
		static bool building;
		static long citac;
		static readonly List<KeyValuePair<string, Action>> sceny = new List<KeyValuePair<string, Action>>();
		static int cekajiciScena = -1;
		internal static int nactenaScena = -1;
		internal static string nactenaJmeno = "";
		static List<KeyValuePair<Object, float>> kZniceni = new List<KeyValuePair<Object, float>>();
		class Plan { public MonoBehaviour m; public string metoda; public float kdy, opakovani; }
		static List<Plan> plany = new List<Plan>();
		static List<Coroutine> korutiny = new List<Coroutine>();
		internal static Touch[] dotyky = new Touch[0];
		static List<Touch> dalsiDotyky = new List<Touch>();
		internal static HashSet<KeyCode> klavesy = new HashSet<KeyCode>();
		static HashSet<KeyCode> dalsiKlavesy = new HashSet<KeyCode>();
		static readonly Dictionary<string, MethodInfo> metody = new Dictionary<string, MethodInfo>();
		static DateTime dalsiSnimek;

		// Settings: UNITY_PLATFORM (a RuntimePlatform name), UNITY_INTERNET=NotReachable, UNITY_SEED, UNITY_PREFS (file).
		public static void ApplySettings() {
			string s = Environment.GetEnvironmentVariable("UNITY_PLATFORM");
			if (!string.IsNullOrEmpty(s)) Platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), s);
			s = Environment.GetEnvironmentVariable("UNITY_INTERNET");
			if (!string.IsNullOrEmpty(s)) Reachability = (NetworkReachability)Enum.Parse(typeof(NetworkReachability), s);
			s = Environment.GetEnvironmentVariable("UNITY_SEED");
			if (!string.IsNullOrEmpty(s)) Random.seed = int.Parse(s);
		}

		public static void RegisterScene(string name, Action build) { sceny.Add(new KeyValuePair<string, Action>(name, build)); }

		public static void Reset(string prefsPath) {
			objects = new List<GameObject>(); kZniceni.Clear(); plany.Clear(); korutiny.Clear(); sceny.Clear(); Errors.Clear();
			dalsiDotyky.Clear(); dalsiKlavesy.Clear(); dotyky = new Touch[0]; klavesy.Clear();
			cekajiciScena = nactenaScena = -1; nactenaJmeno = ""; holdAwake = 0; building = false;
			Time.timeScale = 1f; Time.time = Time.unscaledTime = 0f; Time.frameCount = 0;
			Platform = RuntimePlatform.Android; Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Social.Active = null;
			PlayerPrefs.Open(prefsPath);
		}

		public static void LoadFirstScene() { Nacti(0, true); }

		public static GameObject Prefab(string name, params Type[] components) {
			var g = new GameObject(name, components);
			DoPrefabu(g);
			return g;
		}

		public static void Touch(Vector2 position, Vector2 delta) {
			dalsiDotyky.Add(new Touch { position = position, deltaPosition = delta, fingerId = dalsiDotyky.Count, phase = TouchPhase.Moved, deltaTime = FrameStep });
		}
		public static void KeyDown(KeyCode key) { dalsiKlavesy.Add(key); }

		public static void Wait(float seconds) {
			for (int i = Mathf.RoundToInt(seconds / FrameStep); i > 0; i--) Frame();
		}

		public static void Frame() {
			if (RealTime) {
				var ted = DateTime.Now;
				if (dalsiSnimek > ted) System.Threading.Thread.Sleep(dalsiSnimek - ted);
				dalsiSnimek = (dalsiSnimek > ted ? dalsiSnimek : ted).AddSeconds(FrameStep);
			}
			Time.frameCount++;
			// Time advances by the fixed FrameStep scaled by timeScale, whatever the wall clock
			// did, unlike Unity, whose deltaTime is the measured length of the last frame; at
			// timeScale 0.5, for example, each frame adds 1/60 s to Time.time.
			Time.deltaTime = FrameStep * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.unscaledTime += FrameStep;
			dotyky = dalsiDotyky.ToArray(); dalsiDotyky.Clear();
			klavesy = dalsiKlavesy; dalsiKlavesy = new HashSet<KeyCode>();

			// From scripts this method calls only Start and Update by name, then steps
			// Physics.Krok, Invoke plans, coroutines, delayed Destroy and a pending LoadLevel;
			// Unity's LateUpdate is not called from here.
			foreach (var m in Skripty()) {
				if (m.probuzen && !m.spusten && m.zapnuto && Zije(m)) { m.spusten = true; Zavolej(m, "Start", null); }
			}
			foreach (var m in Skripty()) {
				if (m.spusten && m.zapnuto && Zije(m)) Zavolej(m, "Update", null);
			}
			Physics.Krok();
			foreach (var p in plany.ToList()) {
				if (!plany.Contains(p)) continue;
				if (p.m.destroyed) { plany.Remove(p); continue; }
				if (Time.time + 1e-5f < p.kdy) continue;
				if (p.opakovani > 0) p.kdy += p.opakovani; else plany.Remove(p);
				Zavolej(p.m, p.metoda, null);
			}
			foreach (var k in korutiny.ToList()) {
				if (k.hotovo || k.vlastnik.destroyed || !k.vlastnik.go.activeInHierarchy) { korutiny.Remove(k); continue; }
				bool dal = k.ceka is float t ? Time.time + 1e-5f >= t && k.snimek < Time.frameCount : k.ceka is Coroutine c ? c.hotovo : k.snimek < Time.frameCount;
				if (dal) Krok(k);
				if (k.hotovo) korutiny.Remove(k);
			}
			foreach (var z in kZniceni.ToList()) {
				if (Time.time + 1e-5f >= z.Value) { kZniceni.Remove(z); DestroyNow(z.Key); }
			}
			if (cekajiciScena >= 0) {
				int i = cekajiciScena;
				cekajiciScena = -1;
				Nacti(i, false);
			}
			PlayerPrefs.Save();
		}

		static bool Zije(Component c) { return !c.destroyed && c.go.activeInHierarchy; }

		static List<MonoBehaviour> Skripty() {
			var l = new List<MonoBehaviour>();
			foreach (var g in objects) foreach (var c in g.components) if (c is MonoBehaviour m) l.Add(m);
			return l;
		}

		internal static IEnumerable<GameObject> LiveActive() { return objects.Where(g => !g.destroyed && g.activeInHierarchy).ToList(); }

		// Scenes

		internal static int SceneIndex(string name) {
			int i = sceny.FindIndex(s => s.Key == name);
			if (i < 0) Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
			return i;
		}

		internal static void LoadLevel(int index) { if (index >= 0 && index < sceny.Count) cekajiciScena = index; }

		internal static void LoadLevelAdditive(int index) {
			if (index < 0 || index >= sceny.Count) return;
			Postav(index);
		}

		static void Nacti(int index, bool boot) {
			foreach (var g in objects.Where(g => g.transform.parent == null && !g.keep).ToList()) DestroyNow(g);
			nactenaScena = index;
			nactenaJmeno = sceny[index].Key;
			Postav(index);
			if (!boot) {
				foreach (var m in Skripty()) if (Zije(m)) Zavolej(m, "OnLevelWasLoaded", index);
			}
		}

		static void Postav(int index) {
			long od = citac;
			building = true;
			try { sceny[index].Value(); }
			catch (Exception e) { Chyba(e); }
			finally { building = false; }
			Awaken(objects.Where(g => g.poradi >= od).ToList());
		}

		// Objects and components

		internal static void Register(GameObject g) { g.poradi = citac++; objects.Add(g); }

		internal static void DoPrefabu(GameObject g) {
			g.prefab = true;
			objects.Remove(g);
			foreach (Transform d in g.transform.children) DoPrefabu(d.gameObject);
		}

		internal static void Added(Component c) {
			if (!c.go.prefab && holdAwake == 0 && !building && c.go.activeInHierarchy) Probud(c);
		}

		internal static void Awaken(List<GameObject> nove) {
			if (holdAwake > 0 || building) return;
			foreach (var g in nove) {
				if (g.destroyed || g.prefab || !g.activeInHierarchy) continue;
				foreach (var c in g.components.ToList()) if (!c.probuzen) Probud(c);
			}
		}

		static void Probud(Component c) {
			if (c.destroyed) return;
			c.probuzen = true;
			c.EngineAwake();
			if (c is MonoBehaviour m) {
				Zavolej(m, "Awake", null);
				if (m.zapnuto && Zije(m)) Zavolej(m, "OnEnable", null);
			}
		}

		internal static void Activated(GameObject g) {
			if (g.prefab || holdAwake > 0 || building) return;
			foreach (var c in g.components.ToList()) {
				if (!c.probuzen) Probud(c);
				else if (c is MonoBehaviour m && m.zapnuto) Zavolej(m, "OnEnable", null);
			}
			foreach (Transform d in g.transform.children.ToList()) if (d.gameObject.activeSelf) Activated(d.gameObject);
		}

		internal static void ScheduleDestroy(Object o, float t) { kZniceni.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }

		/// <summary>
		/// Destroying here calls no OnDisable or OnDestroy on the removed scripts, unlike Unity:
		/// objects are only marked destroyed, so they compare equal to null, and are taken out of
		/// their parent and the object list.
		/// </summary>
		internal static void DestroyNow(Object o) {
			if (o.destroyed) return;
			if (o is GameObject g) {
				foreach (Transform d in g.transform.children.ToList()) DestroyNow(d.gameObject);
				foreach (var c in g.components) c.destroyed = true;
				g.transform.rodic?.children.Remove(g.transform);
				g.destroyed = true;
				objects.Remove(g);
			}
			else if (o is Transform t) DestroyNow(t.gameObject);
			else if (o is Component c) { c.destroyed = true; c.go.components.Remove(c); }
			else o.destroyed = true;
		}

		// Calls a script's method by name (private ones too), logging what it throws as the engine does.
		internal static void Zavolej(MonoBehaviour m, string metoda, object arg) {
			string klic = m.GetType().FullName + ":" + metoda;
			if (!metody.TryGetValue(klic, out var mi)) {
				for (Type t = m.GetType(); mi == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					mi = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == metoda && x.GetParameters().Length <= 1).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
				metody[klic] = mi;
			}
			if (mi == null) return;
			try {
				object r = mi.Invoke(m, mi.GetParameters().Length == 0 ? null : new[] { arg });
				if (r is IEnumerator e) SpustKorutinu(m, e);
			}
			catch (TargetInvocationException e) { Chyba(e.InnerException); }
			catch (ArgumentException e) { Chyba(e); }
		}

		internal static void Chyba(Exception e) {
			string s = e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
			Errors.Add(s);
			Console.WriteLine(s);
		}

		// Invoke and coroutines

		internal static void Naplanuj(MonoBehaviour m, string metoda, float za, float opakovani) {
			plany.Add(new Plan { m = m, metoda = metoda, kdy = Time.time + za, opakovani = opakovani });
		}
		internal static void Zrus(MonoBehaviour m, string metoda) { plany.RemoveAll(p => p.m == (object)m && (metoda == null || p.metoda == metoda)); }

		internal static Coroutine SpustKorutinu(MonoBehaviour m, IEnumerator e) {
			var k = new Coroutine { vlastnik = m };
			k.zasobnik.Push(e);
			Krok(k);
			if (!k.hotovo) korutiny.Add(k);
			return k;
		}

		static void Krok(Coroutine k) {
			while (true) {
				var e = k.zasobnik.Peek();
				bool dal;
				try { dal = e.MoveNext(); }
				catch (Exception x) { Chyba(x); k.hotovo = true; return; }
				if (!dal) {
					k.zasobnik.Pop();
					if (k.zasobnik.Count == 0) { k.hotovo = true; return; }
					continue;
				}
				object y = e.Current;
				if (y is IEnumerator vnoreny) { k.zasobnik.Push(vnoreny); continue; }
				k.ceka = y is WaitForSeconds w ? (object)(Time.time + w.sekundy) : y as Coroutine;
				k.snimek = Time.frameCount;
				return;
			}
		}
	}
}
