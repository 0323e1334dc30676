// Stand-in for Unity's Object and GameObject: names, tags, layers, activity through parents, components,
// lookups of live active objects, Instantiate (whole hierarchy, serialized fields, inner references remapped),
// Destroy at the end of the frame and DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string jmeno = "";
		public string name { get { return jmeno; } set { jmeno = value ?? ""; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { bool an = IsNull(a), bn = IsNull(b); return an || bn ? an && bn : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object u ? this == u : o == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object o) { Destroy(o, 0f); }
		public static void Destroy(Object o, float t) { if (o) EngineHost.ScheduleDestroy(o, t); }
		public static void DontDestroyOnLoad(Object o) {
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			if (go) go.transform.root.gameObject.keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
		public static Object FindObjectOfType(Type t) { return FindObjectsOfType(t).FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
		public static Object[] FindObjectsOfType(Type t) {
			var l = new List<Object>();
			foreach (var go in EngineHost.LiveActive()) {
				if (t.IsInstanceOfType(go)) l.Add(go);
				foreach (var c in go.components) if (t.IsInstanceOfType(c) && !c.destroyed) l.Add(c);
			}
			return l.ToArray();
		}

		public static Object Instantiate(Object original) { return Klon(original, null, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Klon(original, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Klon(original, null, Quaternion.identity); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Klon(original, position, rotation); }

		// Clones the whole hierarchy of a GameObject or of a component's object and returns the matching clone.
		static Object Klon(Object original, Vector3? position, Quaternion rotation) {
			GameObject koren = original as GameObject ?? ((Component)original).gameObject;
			var mapa = new Dictionary<Object, Object>();
			var nove = new List<GameObject>();
			EngineHost.holdAwake++;
			try {
				KlonObjektu(koren.transform, null, mapa, nove);
				foreach (var par in mapa.ToList())
					if (par.Key is Component c && !(c is Transform)) Serializace.Kopiruj(c, (Component)par.Value, mapa);
				GameObject klon = (GameObject)mapa[koren];
				klon.name = koren.name + "(Clone)";
				if (position.HasValue) { klon.transform.position = position.Value; klon.transform.rotation = rotation; }
				else { klon.transform.localPosition = koren.transform.localPosition; klon.transform.localRotation = koren.transform.localRotation; }
				return mapa[original];
			}
			finally {
				EngineHost.holdAwake--;
				EngineHost.Awaken(nove);
			}
		}

		static void KlonObjektu(Transform t, Transform rodic, Dictionary<Object, Object> mapa, List<GameObject> nove) {
			GameObject o = t.gameObject;
			var g = new GameObject(o.name, t is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			g.aktivni = o.aktivni; g.tag = o.tag; g.layer = o.layer;
			if (rodic != null) g.transform.SetParent(rodic, false);
			g.transform.localPosition = t.localPosition; g.transform.localRotation = t.localRotation; g.transform.localScale = t.localScale;
			if (t is RectTransform r) Serializace.Kopiruj(r, g.transform, mapa);
			mapa[o] = g; mapa[t] = g.transform; nove.Add(g);
			foreach (var c in o.components) {
				if (c is Transform || c.destroyed) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				g.Pripoj(n);
				mapa[c] = n;
			}
			foreach (Transform d in t.children.ToList()) KlonObjektu(d, g.transform, mapa, nove);
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool aktivni = true, keep, prefab;
		internal long poradi;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components) {
			this.name = name;
			transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			Pripoj(transform);
			EngineHost.Register(this);
			foreach (var t in components) if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
		}

		internal void Pripoj(Component c) { c.go = this; components.Add(c); }

		public bool activeSelf { get { return aktivni; } }
		public bool activeInHierarchy { get { return aktivni && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public GameObject gameObject { get { return this; } }

		/// <summary>
		/// Deactivating calls no OnDisable here, unlike Unity; activating an object whose parents
		/// are active wakes its components or calls OnEnable through EngineHost.Activated.
		/// </summary>
		public void SetActive(bool value) {
			if (aktivni == value) return;
			bool predtim = activeInHierarchy;
			aktivni = value;
			if (!predtim && activeInHierarchy) EngineHost.Activated(this);
		}

		public bool CompareTag(string t) { return tag == t; }

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type t) { return components.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.destroyed); }
		public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) {
			var l = new List<T>();
			Sber(transform, includeInactive, l);
			return l.ToArray();
		}
		static void Sber<T>(Transform t, bool vcetneNeaktivnich, List<T> l) {
			if (!vcetneNeaktivnich && !t.gameObject.activeInHierarchy) return;
			l.AddRange(t.gameObject.GetComponents<T>());
			foreach (Transform d in t.children) Sber(d, vcetneNeaktivnich, l);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t) {
			foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (var p in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
					if (p != null && GetComponent(p) == null) AddComponent(p);
			var c = (Component)Activator.CreateInstance(t, true);
			if (c is MonoBehaviour && t.Namespace?.StartsWith("UnityEngine") != true) Serializace.Vychozi(c);
			Pripoj(c);
			EngineHost.Added(c);
			return c;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		/// <summary>
		/// A message no script receives passes silently here, while Unity's default RequireReceiver
		/// option logs an error; only methods with at most one parameter are found by
		/// EngineHost.Zavolej.
		/// </summary>
		public void SendMessage(string methodName, object value) {
			foreach (var c in components.OfType<MonoBehaviour>().ToList()) EngineHost.Zavolej(c, methodName, value);
		}

		/// <summary>
		/// The name is matched whole here, with no path lookup; Unity's Find treats a name
		/// containing '/' as a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return EngineHost.LiveActive().FirstOrDefault(g => g.name == name); }
 public static GameObject FindWithTag(string tag) { return EngineHost.LiveActive().FirstOrDefault(g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return EngineHost.LiveActive().Where(g => g.tag == tag).ToArray(); }
	}

	// Copies what Unity serializes from one component to its clone: for the game's scripts their public and
	// [SerializeField] fields, for the engine's own components all their state; references into the cloned
	// hierarchy are pointed at the clones, lists and arrays are copied.
	static class Serializace
	{
		internal static void Kopiruj(Component z, Component na, Dictionary<Object, Object> mapa) {
			bool vestaveny = z.GetType().Namespace?.StartsWith("UnityEngine") == true;
			for (Type t = z.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(Transform); t = t.BaseType) {
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly) continue;
					if (!vestaveny && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					f.SetValue(na, Hodnota(f.GetValue(z), mapa));
				}
			}
			if (z is Behaviour b) ((Behaviour)na).zapnuto = b.zapnuto;
		}

		// As a scene file gives them: a script's serialized strings are "", its arrays and lists empty, never null.
		internal static void Vychozi(Component c) {
			for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || f.GetValue(c) != null) continue;
					if (f.FieldType == typeof(string)) f.SetValue(c, "");
					else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
					else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
				}
		}

		/// <summary>
		/// Anything that is not an Object, an array, a generic list or a UnityEventBase comes back
		/// as the same reference, so a Dictionary or a nested class instance ends up shared by the
		/// original and the clone; Unity gives the clone its own copy of a serializable class and
		/// does not copy a Dictionary at all.
		/// </summary>
		static object Hodnota(object v, Dictionary<Object, Object> mapa) {
			if (v is Object o) return o != null && mapa.TryGetValue(o, out var k) ? k : v;
			if (v is Array a) {
				var n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Hodnota(a.GetValue(i), mapa), i);
				return n;
			}
			if (v is IList l && v.GetType().IsGenericType) {
				var n = (IList)Activator.CreateInstance(v.GetType());
				foreach (var x in l) n.Add(Hodnota(x, mapa));
				return n;
			}
			if (v is Events.UnityEventBase e) return e.Klon(d => d.Target is Object c && mapa.TryGetValue(c, out var k) ? Delegate.CreateDelegate(d.GetType(), k, d.Method) : d);
			return v;
		}
	}
}
