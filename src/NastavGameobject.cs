/*
 * Activates, deactivates or destroys a set of objects after casProvedeni seconds. The action runs
 * in Awake, in Start, on the first touch, or, with Vypnuto, only when NastavStav is called
 * directly.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NastavGameobject : MonoBehaviour
{
	public List<GameObject> nastavGameObject = new List<GameObject>();
	public List<string> nastavJmeno = new List<string>();

	public enum Provadeni {Vypnuto,Awake,Start,Dotykem}
	public Provadeni provadeni;

	public enum Nastav {Aktivuj,Deaktivuj,Destroy}
	public Nastav nastaveni;

	public float casProvedeni;

	bool volanoTouch;

	void Awake()
	{
		if(provadeni == Provadeni.Awake) NastavStav();
	}

	void Start() {
		if(provadeni == Provadeni.Start) NastavStav();
	}

	void Update() {
		if (provadeni == Provadeni.Dotykem) {
			// Only the first frame with a touch fires; later touches are ignored.
			if (!volanoTouch) {	// volano jen jednou
				if(Input.touchCount > 0) {
					volanoTouch = true;
					NastavStav();
				}
			}
		}
	}

	public void NastavStav () {

		// With both lists empty, the component targets its own object. The name list is used only
		// when nastavGameObject is empty. Names that GameObject.Find cannot resolve, such as
		// inactive objects, are skipped.
		if(nastavGameObject.Count==0 && nastavJmeno.Count==0) { // pokud nema zadny nastaveny list
			nastavGameObject.Add(gameObject);	// objekt je nastaven na sobe
		} else if (nastavGameObject.Count == 0 && nastavJmeno.Count>0) {
			foreach(string s in nastavJmeno) {		// jdu skrz string nazvy
				GameObject nalezeny = GameObject.Find(s);
				if(nalezeny != null) {
					nastavGameObject.Add(nalezeny);		// najdu objekt s nazvem
				}
			}
		}
			
		foreach(GameObject g in nastavGameObject) {
			switch(nastaveni) {
			case Nastav.Aktivuj:
				StartCoroutine(SetActiveObjekt(g,true));
			break;
			case Nastav.Deaktivuj:
				StartCoroutine(SetActiveObjekt(g,false));
			break;
			case Nastav.Destroy:
				Destroy(g,casProvedeni);
				break;
			}
		}
	}

	/// <summary>
	/// The delay runs in a coroutine on this component, so the change happens casProvedeni seconds
	/// after NastavStav.
	/// </summary>
	IEnumerator SetActiveObjekt (GameObject g, bool aktivace) {
		yield return new WaitForSeconds(casProvedeni);
		g.SetActive(aktivace);
	}

}
