using UnityEngine;
using UnityEngine.UI;

public class GUIFillAmount : MonoBehaviour {

	public bool vyprazdnuj;														// mel by se image vyprazdnit?
	public bool vyplnuj;														// mel by se image naplnit?
	
	public Image image;
	public float casVyprazdnovani = 1.0f;										// za jak dlouho se ma image vyprazdnit
	public float casVyplnovani = 1.0f;											// za jak dlouho se ma image naplnit
	
	void Update () {
		if (vyprazdnuj) {
			image.fillAmount -= Time.deltaTime / casVyprazdnovani;
			if (image.fillAmount == 0) vyprazdnuj = false;
		} else if (vyplnuj) {
			image.fillAmount += Time.deltaTime / casVyplnovani;
			if (image.fillAmount == 1) vyplnuj = false;
		}
	}
	
}
