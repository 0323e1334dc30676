/*
 * Testovaci prostredi: spusti hru jako start (sceny v poradi buildu, scena 0, par snimku) s docasnym souborem
 * PlayerPrefs a vraci, co hra behem prikazu vypsala.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public class Prostredi : IDisposable {

	readonly string soubor = Path.GetTempFileName();
	readonly TextWriter puvodni = Console.Out;
	StringWriter vystup = new StringWriter();

	public Prostredi () : this(RuntimePlatform.Android, true) {}

	public Prostredi (RuntimePlatform platforma, bool internet) {
		Console.SetOut(vystup);
		Spust(platforma, internet);
	}

	// dalsi spusteni hry se stejnym ulozenim; jako po restartu telefonu zacinaji staticke hodnoty hry znovu
	public void Spust (RuntimePlatform platforma, bool internet) {
		PlayerPrefs.Save();
		foreach (Type t in typeof(Spusteni).Assembly.GetTypes()) {
			if (t.Namespace != null && t.Namespace.StartsWith("UnityEngine") || t.ContainsGenericParameters) continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				if (!f.IsInitOnly && !f.IsLiteral) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			}
		}
		EngineHost.Reset(soubor);
		EngineHost.Platform = platforma;
		EngineHost.Reachability = internet ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
		Spusteni.RegistrujSceny();
		EngineHost.LoadFirstScene();
		EngineHost.Wait(0.5f);
	}

	// vse, co hra vypsala od zacatku
	public string Vypsano { get { return vystup.ToString(); } }

	public string Prikaz (string radek) {
		int od = vystup.GetStringBuilder().Length;
		Spusteni.Proved(radek);
		return vystup.ToString().Substring(od);
	}

	public void Dispose () {
		Console.SetOut(puvodni);
		File.Delete(soubor);
	}
}
