// Stand-in for Unity's Component, Behaviour and MonoBehaviour: the component model and the script lifecycle
// (Awake, OnEnable, Start, Update, OnLevelWasLoaded, triggers), Invoke and coroutines on scaled time.
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		[NonSerialized] internal GameObject go;
		[NonSerialized] internal bool probuzen;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public new string name { get { return go.name; } set { go.name = value; } }
		public bool CompareTag(string t) { return go.tag == t; }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type t) { return go.GetComponent(t); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		internal virtual void EngineAwake() { }
	}

	public class Behaviour : Component
	{
		[NonSerialized] internal bool zapnuto = true;
		public bool enabled {
			get { return zapnuto; }
			// Turning a script off calls no OnDisable here, unlike Unity, which calls it on an
			// awake script of an active object; turning it on calls OnEnable only for a script
			// that is already awake and whose object is active in the hierarchy.
			set {
				if (zapnuto == value) return;
				zapnuto = value;
				if (value && this is MonoBehaviour m && go != null && m.probuzen && go.activeInHierarchy) EngineHost.Zavolej(m, "OnEnable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool spusten;

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { EngineHost.Naplanuj(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineHost.Naplanuj(this, methodName, time, repeatRate); }
		public void CancelInvoke() { EngineHost.Zrus(this, null); }
		public void CancelInvoke(string methodName) { EngineHost.Zrus(this, methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.SpustKorutinu(this, routine); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour vlastnik;
		internal readonly System.Collections.Generic.Stack<IEnumerator> zasobnik = new System.Collections.Generic.Stack<IEnumerator>();
		internal object ceka;
		internal bool hotovo;
		internal int snimek;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float sekundy;
		public WaitForSeconds(float seconds) { sekundy = seconds; }
	}
}
