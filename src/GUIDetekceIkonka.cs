/*
 * Shows an enemy-detection icon whose detection panel is visible from Start until ZobrazTypEnemyho
 * hides it and shows the object for the given enemy type. ZnicIkonku plays the exit animation and
 * removes the whole icon two seconds later. ZobrazIkonku toggles its visibility.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIDetekceIkonka : MonoBehaviour {

	private GameObject go;
	
	public GameObject detekcePanel;														// detekcni ikonka
	public Image ukazatelDetekce;
	public Animator animator;
	
	public GameObject typNikdo;
	public GameObject typA;
	public GameObject typB;
	public GameObject typC;
	public GameObject typD;
	public GameObject typOfficer;
	
	
	void Start () {
		detekcePanel.SetActive(true);
		// Cached only in Start, so ZobrazIkonku does nothing if called before Start has run.
		go = gameObject;
	}
	
	void Update () {
		
	}
	
	public void ZobrazTypEnemyho (Enemy.TypEnemy typ) {
		detekcePanel.SetActive(false);
		switch (typ) {
			case Enemy.TypEnemy.Obecny:
				typNikdo.SetActive(true);
			break;
		
			case Enemy.TypEnemy.A:
				typA.SetActive(true);
			break;
		
			case Enemy.TypEnemy.B:
				typB.SetActive(true);
			break;
		
			case Enemy.TypEnemy.C:
				typC.SetActive(true);
			break;
		
			case Enemy.TypEnemy.D:
				typD.SetActive(true);
			break;
		
			case Enemy.TypEnemy.Officer:
				typOfficer.SetActive(true);
			break;
		}
	}
	
	public void ZnicIkonku () {
		animator.SetTrigger("AnimaceIkonkyOut");
		// Invoked by method name, so renaming DestroyIkonky silently stops the removal.
		Invoke("DestroyIkonky", 2.0f);
	}
	
	void DestroyIkonky () {
		Destroy(go);
	}
	
	public void ZobrazIkonku (bool stav) {
		if (go != null) {
			go.SetActive(stav);
		}
	}
}
