/*
 * On spawn, matches the main camera's rotation and destroys itself after three seconds.
 */
using UnityEngine;

public class KulkaOdraz : MonoBehaviour {
	void Start () {
		transform.rotation = Camera.main.transform.rotation;
		Destroy(gameObject, 3);
	}

	void Update () {
	
	}
}
