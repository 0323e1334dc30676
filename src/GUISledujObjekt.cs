using UnityEngine;

public class GUISledujObjekt : MonoBehaviour {

	[HideInInspector]
	public Transform sledovanyObjekt;												// dany objekt, ktery je na scene a jehoz pozici pozadujeme
	public RectTransform rectTr;													// recttransform
	
	private Vector3 poziceIkonky;													// samotna pozice
	private float sirka;
	private float vyska;
	
	void Update () {
		
		sirka = Screen.width;
		vyska = Screen.height;
		poziceIkonky = Camera.main.WorldToScreenPoint(sledovanyObjekt.position);
		rectTr.position = new Vector3(Mathf.Clamp(poziceIkonky.x, 0, sirka), Mathf.Clamp(poziceIkonky.y, 0, vyska), poziceIkonky.z);
	
	}
}
