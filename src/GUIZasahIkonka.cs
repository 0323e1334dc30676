using UnityEngine;
using UnityEngine.UI;

public class GUIZasahIkonka : MonoBehaviour {
	
	public enum TypZasahIkonka {															// pro zatrhavaci typy
		Lebka,
		Zlata
		}  
	
	public Animator animator;												// animator panelu ikonek
	public TypZasahIkonka typZasahIkonka;									// typ odkazovaci ikonky
	
	public GameObject lebkaIkonka;											// sub obrazek odkazovaci ikony pro caste vrady
	public GameObject zlataIkonka;											// sub obrazek odkazovaci ikony pro tichou popravu
	
	public Text vrchniText;													// vrchni text s typem a poctem vradou
	public Text pocetBoduText;												// pocet bodu
	public Text spodniText;													// druhy text
	
	private EngineZabijeniVrade engineZabijeniVrade;						// odpovidajici engine
	
	void Start () {
		if (GameObject.FindWithTag("Engine") != null) {
			engineZabijeniVrade = GameObject.FindWithTag("Engine").GetComponent<EngineZabijeniVrade>();
		}
	}
	
	public void ZobrazIkonkuZasahu (TypZasahIkonka typIkonky, string vrchniText, int pocetBodu) {
		if (gameObject.activeSelf) {
			animator.SetTrigger("AnimaceIkonkyIn");
		}
		
		// nastav podminene sub obrazky
		switch (typIkonky) {
			case TypZasahIkonka.Lebka: lebkaIkonka.SetActive(true);
			break;
		
			case TypZasahIkonka.Zlata: zlataIkonka.SetActive(true);
			break;
		}
		
		// prvni text obsahuje typ vrady s poctem vrad
		this.vrchniText.text = vrchniText;

		// text s poctem bodu
		pocetBoduText.text = "+" + pocetBodu.ToString();
		
		// zabijim vrade
		if (engineZabijeniVrade != null && engineZabijeniVrade.zabijimVrade) {
			engineZabijeniVrade.kolikatyVrade++;
			spodniText.text = engineZabijeniVrade.kolikatyVrade.ToString() + " KILLS IN LINE";
		} else {
			spodniText.text = string.Empty;
		}
	}
}
