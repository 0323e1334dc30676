using UnityEngine;

public class GUISledujObjekt : MonoBehaviour {

	[HideInInspector]
	public Transform sledovanyObjekt;												// dany objekt, ktery je na scene a jehoz pozici pozadujeme
	public RectTransform rectTr;													// recttransform
	
	private Vector3 poziceIkonky;													// samotna pozice
	private float sirka = Screen.width;
	private float vyska = Screen.height;
	
	void Update () {
		
		poziceIkonky = Camera.main.WorldToScreenPoint(sledovanyObjekt.position);
		rectTr.position = new Vector3(Mathf.Clamp(poziceIkonky.x, 0, sirka), Mathf.Clamp(poziceIkonky.y, 0, vyska), poziceIkonky.z);
	
	}
}
