// Stand-in for Unity's Transform and RectTransform: local and world pose through parents, reparenting that
// keeps the world pose, Translate and Rotate in local space, LookAt, lookups of children.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		internal Transform rodic;
		internal List<Transform> children = new List<Transform>();
		Vector3 lp = Vector3.zero, ls = Vector3.one;
		Quaternion lr = Quaternion.identity;

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 lossyScale { get { return rodic == null ? ls : Vector3.Scale(rodic.lossyScale, ls); } }

		public Vector3 position {
			get { return rodic == null ? lp : rodic.TransformPoint(lp); }
			set { lp = rodic == null ? value : rodic.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { return rodic == null ? lr : rodic.rotation * lr; }
			set { lr = rodic == null ? value : Quaternion.Inverse(rodic.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p) {
			Vector3 d = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(s.x != 0 ? d.x / s.x : 0, s.y != 0 ? d.y / s.y : 0, s.z != 0 ? d.z / s.z : 0);
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public Transform parent { get { return rodic; } set { SetParent(value, true); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays) {
			Vector3 pos = position, meritko = lossyScale;
			Quaternion rot = rotation;
			bool predtim = go.activeInHierarchy;
			if (rodic != null) rodic.children.Remove(this);
			rodic = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays) {
				position = pos; rotation = rot;
				if (p != null) { Vector3 s = p.lossyScale; ls = new Vector3(s.x != 0 ? meritko.x / s.x : 0, s.y != 0 ? meritko.y / s.y : 0, s.z != 0 ? meritko.z / s.z : 0); }
			}
			if (p != null && p.go.prefab) EngineHost.DoPrefabu(go);
			else if (!predtim && go.activeInHierarchy) EngineHost.Activated(go);
		}

		public Transform root { get { return rodic == null ? this : rodic.root; } }
		public int childCount { get { return children.Count; } }
		public Transform FindChild(string name) { return Find(name); }
		public Transform Find(string name) {
			Transform t = this;
			foreach (var cast in name.Split('/')) {
				t = t.children.Find(c => c.go.name == cast);
				if (t == null) return null;
			}
			return t;
		}
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
		public void Translate(Vector3 translation, Space relativeTo) { position += relativeTo == Space.Self ? TransformDirection(translation) : translation; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles, Space.Self); }
		public void Rotate(Vector3 eulerAngles, Space relativeTo) {
			Quaternion q = Quaternion.Euler(eulerAngles);
			if (relativeTo == Space.Self) lr = lr * q; else rotation = q * rotation;
		}
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
		public void LookAt(Transform target, Vector3 worldUp) { LookAt(target.position, worldUp); }
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp) {
			Vector3 smer = worldPosition - position;
			if (smer != Vector3.zero) rotation = Quaternion.LookRotation(smer, worldUp);
		}
	}

	public sealed class RectTransform : Transform
	{
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f), anchorMax = new Vector2(0.5f, 0.5f), pivot = new Vector2(0.5f, 0.5f), sizeDelta = new Vector2(100, 100);
		/// <summary>
		/// This is read and written as the plain local x and y, with no regard to anchors, pivot or
		/// the parent's size. Unity measures it from the anchor reference point to the pivot.
		/// </summary>
		public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
	}
}
