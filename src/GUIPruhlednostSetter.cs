/*
 * Each frame copies the getter's alpha onto this Graphic's colour and keeps its RGB values
 * unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIPruhlednostSetter : MonoBehaviour {

	public GUIPruhlednostGetter pruhlednostGetter;
	
	private Graphic graphic;
	
	void Awake () {
		graphic = GetComponent<Graphic>();
	}
	
	void Update () {
		Color novaBarva = graphic.color;
		novaBarva.a = pruhlednostGetter.alpha;
		graphic.color = novaBarva;
	}
}
