// Stand-in for Unity's small runtime classes: Time, Application, PlayerPrefs (kept in a file, as on a phone),
// Input, Debug, Screen, QualitySettings, LayerMask, the inspector attributes and the engine's enums.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, WindowsWebPlayer = 5, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, WebGLPlayer = 17 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static RuntimePlatform platform { get { return EngineHost.Platform; } }
		public static NetworkReachability internetReachability { get { return EngineHost.Reachability; } }
		public static int loadedLevel { get { return EngineHost.nactenaScena; } }
		public static string loadedLevelName { get { return EngineHost.nactenaJmeno; } }
		public static void LoadLevel(int index) { EngineHost.LoadLevel(index); }
		public static void LoadLevel(string name) { EngineHost.LoadLevel(EngineHost.SceneIndex(name)); }
		public static void LoadLevelAdditive(int index) { EngineHost.LoadLevelAdditive(index); }
		public static void LoadLevelAdditive(string name) { EngineHost.LoadLevelAdditive(EngineHost.SceneIndex(name)); }
	}

	// Values live in one file, a line each: type, key and value, tab-separated; written at the end of each frame.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> hodnoty = new Dictionary<string, object>();
		static string soubor;
		static bool zmeneno;

		internal static void Open(string path) {
			soubor = path; hodnoty.Clear(); zmeneno = false;
			if (path == null || !File.Exists(path)) return;
			foreach (var radek in File.ReadAllLines(path)) {
				var c = radek.Split('\t');
				if (c.Length < 3) continue;
				string k = Uri.UnescapeDataString(c[1]), v = Uri.UnescapeDataString(c[2]);
				hodnoty[k] = c[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : c[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
			}
		}

		public static void Save() {
			if (!zmeneno || soubor == null) return;
			zmeneno = false;
			File.WriteAllLines(soubor, hodnoty.Select(p => (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(p.Key) + "\t" +
				Uri.EscapeDataString(p.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
		}

		static T Vrat<T>(string key, T vychozi) { return hodnoty.TryGetValue(key, out var v) && v is T t ? t : vychozi; }
		static void Nastav(string key, object v) { hodnoty[key] = v; zmeneno = true; }
		public static int GetInt(string key) { return Vrat(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Vrat(key, defaultValue); }
		public static float GetFloat(string key) { return Vrat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Vrat(key, defaultValue); }
		public static string GetString(string key) { return Vrat(key, ""); }
		public static string GetString(string key, string defaultValue) { return Vrat(key, defaultValue); }
		public static void SetInt(string key, int value) { Nastav(key, value); }
		public static void SetFloat(string key, float value) { Nastav(key, value); }
		public static void SetString(string key, string value) { Nastav(key, value ?? ""); }
		public static bool HasKey(string key) { return hodnoty.ContainsKey(key); }
		public static void DeleteKey(string key) { zmeneno |= hodnoty.Remove(key); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}
	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32 }

	public static class Input
	{
		public static Touch[] touches { get { return (Touch[])EngineHost.dotyky.Clone(); } }
		public static int touchCount { get { return EngineHost.dotyky.Length; } }
		public static bool GetKeyDown(KeyCode key) { return EngineHost.klavesy.Contains(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		/// <summary>
		/// LogError writes the same plain console line as Log here; Unity shows it as an error in
		/// its console.
		/// </summary>
		public static void LogError(object message) { Console.WriteLine(message); }
		/// <summary>
		/// Both DrawLine overloads do nothing here; Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed at 1280 by 720 here; Unity reports the real size of the window
		/// or display.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static int sleepTimeout = -2;
	}

	public static class QualitySettings
	{
		static int uroven = 1;
		/// <summary>
		/// The same six names are always given here; Unity reads the list from the project's
		/// quality settings.
		/// </summary>
		public static string[] names { get { return new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; } }
		public static int GetQualityLevel() { return uroven; }
		public static void SetQualityLevel(int index) { uroven = Mathf.Clamp(index, 0, names.Length - 1); }
		/// <summary>
		/// The second argument is ignored here.
		/// </summary>
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { SetQualityLevel(index); }
	}

	public struct LayerMask
	{
		static readonly string[] vrstvy = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
		/// <summary>
		/// Only the names in vrstvy are known here; a layer name a Unity project defines beyond
		/// them gives -1.
		/// </summary>
		public static int NameToLayer(string layerName) { return Array.IndexOf(vrstvy, layerName); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) { m_Type1 = requiredComponent2; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) : this(requiredComponent, requiredComponent2) { m_Type2 = requiredComponent3; }
	}
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
}
