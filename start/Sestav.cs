/*
 * Pomocne metody, kterymi sceny postavene v kodu vytvari objekty, UI a prazdne zastupce chybejicich assetu
 * (textury, sprity, zvuky, materialy a meshe bez obsahu).
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public static class Sestav {

	/// <summary>
	/// Attaches with worldPositionStays false, so the object keeps its default local position under
	/// the parent; a null parent leaves it at the scene root, as in the UI helper below.
	/// </summary>
	public static GameObject Objekt (string jmeno, Transform rodic) {
		GameObject go = new GameObject(jmeno);
		if (rodic != null) go.transform.SetParent(rodic, false);
		return go;
	}

	public static GameObject UI (string jmeno, Transform rodic) {
		// Creating the object with a RectTransform puts every Text, Image, RawImage and Button
		// built by the helpers below on a UI transform from the start.
		GameObject go = new GameObject(jmeno, typeof(RectTransform));
		if (rodic != null) go.transform.SetParent(rodic, false);
		return go;
	}

	public static Canvas Platno (string jmeno) {
		// No parent is passed, so every canvas made here is a scene root; Spusteni.Obrazovka lists
		// only parentless canvases, so it relies on this.
		GameObject go = UI(jmeno, null);
		go.layer = LayerMask.NameToLayer("UI");
		return go.AddComponent<Canvas>();
	}

	public static Text Text (string jmeno, Transform rodic, string text) {
		Text t = UI(jmeno, rodic).AddComponent<Text>();
		t.text = text;
		return t;
	}

	public static Image Obrazek (string jmeno, Transform rodic) {
		return UI(jmeno, rodic).AddComponent<Image>();
	}

	public static RawImage RawObrazek (string jmeno, Transform rodic) {
		return UI(jmeno, rodic).AddComponent<RawImage>();
	}

	public static Button Tlacitko (string jmeno, Transform rodic, UnityAction akce) {
		GameObject go = UI(jmeno, rodic);
		// The Image is added before the Button so the button has a graphic on its own object.
		go.AddComponent<Image>();
		Button b = go.AddComponent<Button>();
		// A null action is allowed and gives a button with no listener.
		if (akce != null) b.onClick.AddListener(akce);
		return b;
	}

	public static Animator Animator (GameObject go) {
		return go.AddComponent<Animator>();
	}

	// prazdni zastupci chybejiciho artu
	public static Texture2D Textura (string jmeno) {
		// A 1x1 texture stands in for missing art.
		Texture2D t = new Texture2D(1, 1);
		t.name = jmeno;
		return t;
	}

	public static Sprite Sprajt (string jmeno) {
		// The rect covers the whole 1x1 texture and the pivot is its centre.
		return Sprite.Create(Textura(jmeno), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
	}

	public static AudioClip Zvuk (string jmeno) {
		// 4410 samples at 44100 Hz on one channel give a 0.1 s clip, and false means it is not
		// streamed.
		return AudioClip.Create(jmeno, 4410, 1, 44100, false);
	}

	public static Material Material (string jmeno) {
		// The shader is looked up by the name of the built-in Diffuse shader.
		Material m = new Material(Shader.Find("Diffuse"));
		m.name = jmeno;
		return m;
	}

	public static Mesh Mesh (string jmeno) {
		// The mesh has no vertices, only the name.
		Mesh m = new Mesh();
		m.name = jmeno;
		return m;
	}
}
