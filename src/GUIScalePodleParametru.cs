/*
 * Scales this object uniformly each frame from the Player-tagged object's Zoom.scaleIkonek,
 * clamped to 0.3–1, so 0.1 gives 0.3 and 1.5 gives 1.
 */
using UnityEngine;

public class GUIScalePodleParametru : MonoBehaviour {

	private Zoom zoom;
	private Transform tr;
	
	void Start () {
		zoom = GameObject.FindWithTag("Player").GetComponent<Zoom>();
		tr = transform;
	}
	
	void Update () {
		float meritko = Mathf.Clamp(zoom.scaleIkonek, 0.3f, 1.0f);
		tr.localScale = new Vector3(meritko, meritko, meritko);
	}
}
