/*
 * Sets the price of the ShopObecny on the same object from a stored count times cenaNasobic,
 * clamped to minCena..maxCena.
 */
using UnityEngine;

public class ShopCenaPodleNeceho : MonoBehaviour {
	[System.Serializable]	
	public enum PodleCehoZvedat {PocetKoupeni, PocetDohrani};
	public PodleCehoZvedat podleCehoZvedat;
	public bool nastavNormal;
	public bool nastavGold;
	public int minCena = 1;
	public int maxCena = 10;
	ShopObecny shopObecny;

	void Awake () {
		AktualizujCenu();
	}	

	public void AktualizujCenu () {
		string naHodnote = string.Empty;
		shopObecny = GetComponent<ShopObecny>();

		switch (podleCehoZvedat) {
			case PodleCehoZvedat.PocetKoupeni:
				// PocetKoupeni uses a key specific to this object's name; PocetDohrani uses one
				// key shared by all items.
				naHodnote = "pocetKoupeni_" + gameObject.name;
				break;

			case PodleCehoZvedat.PocetDohrani:
				naHodnote = "pocetSplnenychMisi";
				break;
		}

		if (nastavNormal) {
			// Example with cenaNasobic 2 and limits 1..10: a count of 4 gives 8, a count of 7
			// gives 14, which clamps to 10, and a count of 0 gives 0, which clamps to 1.
			shopObecny.cenaNormalni = Mathf.Clamp((int)shopObecny.Zaokrouhli(EncryptedPlayerPrefs.GetInt(naHodnote) * shopObecny.cenaNasobic), minCena, maxCena);
		}

		if (nastavGold) {
			shopObecny.cenaGold = Mathf.Clamp((int)shopObecny.Zaokrouhli(EncryptedPlayerPrefs.GetInt(naHodnote) * shopObecny.cenaNasobic), minCena, maxCena);
		}
	}
}
