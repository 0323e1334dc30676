// Stand-in for Unity's physics: sphere and axis-aligned box colliders, rigidbodies and joints that hold their
// settings (nothing moves by itself), ray and line casts, overlap queries and trigger enter/exit events.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
		/// <summary>
		/// Here this is always the collider's own transform. Unity gives the transform of the
		/// attached Rigidbody when there is one.
		/// </summary>
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public abstract class Collider : Behaviour
	{
		public bool isTrigger;
		public Rigidbody attachedRigidbody {
			get { for (Transform t = transform; t != null; t = t.parent) { var r = t.GetComponent<Rigidbody>(); if (r) return r; } return null; }
		}
		internal abstract bool Obsahuje(Vector3 p);
		internal abstract bool Paprsek(Ray r, out float vzdalenost);
		internal abstract Vector3 Nejblizsi(Vector3 p);
		internal bool Aktivni { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }
	}

	public sealed class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		internal Vector3 Stred { get { return transform.TransformPoint(center); } }
		internal float Polomer { get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); } }
		internal override bool Obsahuje(Vector3 p) { return (p - Stred).sqrMagnitude <= Polomer * Polomer; }
		internal override Vector3 Nejblizsi(Vector3 p) { Vector3 d = p - Stred; return d.magnitude <= Polomer ? p : Stred + d.normalized * Polomer; }
		internal override bool Paprsek(Ray r, out float vzdalenost) {
			Vector3 m = r.origin - Stred;
			float b = Vector3.Dot(m, r.direction), c = m.sqrMagnitude - Polomer * Polomer, d = b * b - c;
			vzdalenost = -b - Mathf.Sqrt(Mathf.Max(d, 0f));
			return d >= 0 && vzdalenost >= 0;
		}
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
		/// <summary>
		/// Min and Max use only the world centre and the scaled size, so the box ignores the
		/// transform's rotation. Unity's box collider turns with its object.
		/// </summary>
		internal Vector3 Min { get { return transform.TransformPoint(center) - Pul; } }
		internal Vector3 Max { get { return transform.TransformPoint(center) + Pul; } }
		Vector3 Pul { get { Vector3 s = Vector3.Scale(size, transform.lossyScale) * 0.5f; return new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)); } }
		internal override bool Obsahuje(Vector3 p) { Vector3 a = Min, b = Max; return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z; }
		internal override Vector3 Nejblizsi(Vector3 p) { Vector3 a = Min, b = Max; return new Vector3(Mathf.Clamp(p.x, a.x, b.x), Mathf.Clamp(p.y, a.y, b.y), Mathf.Clamp(p.z, a.z, b.z)); }
		internal override bool Paprsek(Ray r, out float vzdalenost) {
			Vector3 a = Min, b = Max;
			float od = 0f, po = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				float o = i == 0 ? r.origin.x : i == 1 ? r.origin.y : r.origin.z, d = i == 0 ? r.direction.x : i == 1 ? r.direction.y : r.direction.z;
				float lo = i == 0 ? a.x : i == 1 ? a.y : a.z, hi = i == 0 ? b.x : i == 1 ? b.y : b.z;
				if (Mathf.Abs(d) < 1e-8f) { if (o < lo || o > hi) { vzdalenost = 0; return false; } continue; }
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				od = Mathf.Max(od, Mathf.Min(t1, t2)); po = Mathf.Min(po, Mathf.Max(t1, t2));
			}
			vzdalenost = od;
			return od <= po;
		}
	}

	public sealed class Rigidbody : Component
	{
		public bool isKinematic, useGravity = true;
		/// <summary>
		/// Both overloads ignore their arguments and push nothing. Unity adds a force to the body
		/// that falls off with distance from the explosion.
		/// </summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) { }
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier) { }
	}

	public class Joint : Component
	{
		public Rigidbody connectedBody;
		public float breakForce = float.PositiveInfinity, breakTorque = float.PositiveInfinity;
	}
	public sealed class CharacterJoint : Joint { }

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;
		static HashSet<KeyValuePair<Collider, Collider>> prekryvy = new HashSet<KeyValuePair<Collider, Collider>>();

		static IEnumerable<Collider> Kolidery() { return EngineHost.LiveActive().SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled).ToList(); }

		public static bool Raycast(Vector3 origin, Vector3 direction) { RaycastHit h; return Raycast(origin, direction, out h); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(new Ray(origin, direction), out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (var c in Kolidery()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0 || c.Obsahuje(ray.origin)) continue;
				// The hit normal is set to the reversed ray direction. Unity instead reports the
				// surface normal at the hit point.
				if (c.Paprsek(ray, out float d) && d <= maxDistance && d < hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d), normal = -ray.direction };
			}
			return hitInfo.collider != null;
		}

		public static bool Linecast(Vector3 start, Vector3 end) { RaycastHit h; return Linecast(start, end, out h); }
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo) { return Linecast(start, end, out hitInfo, DefaultRaycastLayers); }
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask) {
			return Raycast(new Ray(start, end - start), out hitInfo, Vector3.Distance(start, end), layerMask);
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) {
			return Kolidery().Where(c => (c.Nejblizsi(position) - position).sqrMagnitude <= radius * radius).ToArray();
		}

		static bool Prekryvaji(Collider a, Collider b) {
			if (a is BoxCollider x && b is BoxCollider y) {
				Vector3 a0 = x.Min, a1 = x.Max, b0 = y.Min, b1 = y.Max;
				return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y && a0.z <= b1.z && b0.z <= a1.z;
			}
			if (a is SphereCollider s) return (b.Nejblizsi(s.Stred) - s.Stred).sqrMagnitude <= s.Polomer * s.Polomer;
			return Prekryvaji(b, a);
		}

		// Each frame: a trigger that starts or stops overlapping another collider (one of the two with a
		// Rigidbody) sends OnTriggerEnter or OnTriggerExit to the scripts of both objects.
		internal static void Krok() {
			// Only enter and exit are raised here. Unity also sends OnTriggerStay on each physics
			// step while the pair keeps overlapping.
			var vse = Kolidery().ToList();
			var nove = new HashSet<KeyValuePair<Collider, Collider>>();
			foreach (var a in vse.Where(c => c.isTrigger))
				foreach (var b in vse)
					if (a != b && a.gameObject != b.gameObject && (a.attachedRigidbody || b.attachedRigidbody) && !nove.Contains(new KeyValuePair<Collider, Collider>(b, a)) && Prekryvaji(a, b))
						nove.Add(new KeyValuePair<Collider, Collider>(a, b));
			foreach (var p in nove.Where(p => !prekryvy.Contains(p) && !prekryvy.Contains(new KeyValuePair<Collider, Collider>(p.Value, p.Key))).ToList()) Posli(p, "OnTriggerEnter");
			foreach (var p in prekryvy.Where(p => !nove.Contains(p) && p.Key.Aktivni && p.Value.Aktivni).ToList()) Posli(p, "OnTriggerExit");
			prekryvy = nove;
		}

		static void Posli(KeyValuePair<Collider, Collider> p, string zprava) {
			foreach (var m in p.Key.gameObject.GetComponents<MonoBehaviour>()) if (p.Key.Aktivni && p.Value.Aktivni) EngineHost.Zavolej(m, zprava, p.Value);
			foreach (var m in p.Value.gameObject.GetComponents<MonoBehaviour>()) if (p.Key.Aktivni && p.Value.Aktivni) EngineHost.Zavolej(m, zprava, p.Key);
		}
	}
}
