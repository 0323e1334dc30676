/*
 * Expands a shockwave from zero scale while moving it forward along its local z axis, then
 * destroys it after 6 seconds.
 */
using UnityEngine;

public class TlakovaVlna : MonoBehaviour {
	GameObject go;
	Transform tr;
	float zvetsovani = 0.05f;
	[HideInInspector]
	public bool posouvejVlnu = true;

	void Awake () {
		go = gameObject;
		tr = transform;
		tr.localScale = Vector3.zero;
		Destroy(go, 6);
	}

	void Update () {
		zvetsovani += Time.deltaTime*0.1f;
		// Scale grows by 0.1 per second from 0.05 and stops changing near 0.3 after about 2.5 s.
		// The forward speed keeps rising with zvetsovani.
		if (zvetsovani < 0.3f) {
			tr.localScale = new Vector3(zvetsovani,zvetsovani,zvetsovani);
		}
		if (posouvejVlnu) {
			tr.Translate(0,0,zvetsovani*Time.deltaTime*2);
		}
	}
}
