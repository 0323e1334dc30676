/*
 * Every 0.1 s, swaps the muzzle-flash mesh to a randomly chosen texture.
 */
using UnityEngine;

public class ZableskStrelby : MonoBehaviour {
	public Texture[] ruzneTextury;
	public MeshRenderer meshRenderer;

	void Awake () {

	}

	void Start () {
		InvokeRepeating("ZmenTexturu", 0.1f, 0.1f);
	}


	void ZmenTexturu () {
		int nahodneCislo = Random.Range(0, ruzneTextury.Length);
		// The int overload of Random.Range excludes the upper bound, so every index is valid for a
		// non-empty array.
		meshRenderer.material.mainTexture = ruzneTextury[nahodneCislo];
	}
}
