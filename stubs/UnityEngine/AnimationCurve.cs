// Stand-in for Unity's AnimationCurve and Keyframe: keys joined by straight lines, flat past the ends.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Holds only time and value; Unity's Keyframe also carries in and out tangents, which shape
	/// its curve.
	/// </summary>
	public struct Keyframe {
		public float time, value;
		public Keyframe (float time, float value) { this.time = time; this.value = value; }
	}

	public class AnimationCurve {
		List<Keyframe> k = new List<Keyframe>();

		public AnimationCurve (params Keyframe[] keys) { this.keys = keys; }

		public Keyframe[] keys {
			get => k.ToArray();
			set { k.Clear(); foreach (Keyframe x in value) AddKey(x.time, x.value); }
		}

		public int AddKey (float time, float value) {
			int i = 0;
			while (i < k.Count && k[i].time < time) i++;
			if (i < k.Count && k[i].time == time) return -1;
			k.Insert(i, new Keyframe(time, value));
			return i;
		}

		public float Evaluate (float t) {
			if (k.Count == 0) return 0;
			if (t <= k[0].time) return k[0].value;
			for (int i = 1; i < k.Count; i++)
				if (t <= k[i].time) return Mathf.Lerp(k[i - 1].value, k[i].value, Mathf.InverseLerp(k[i - 1].time, k[i].time, t));
			return k[k.Count - 1].value;
		}
	}
}
