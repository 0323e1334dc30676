/*
 * Switches the selected weapon for all of the shop's stat items by an absolute or relative index.
 * It refreshes each item, shows the weapon's name and icon, and saves the choice only when the
 * weapon is bought.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopZbran : MonoBehaviour {
	public ShopObecny[] shopPolozkaZbran;
	public ZbranParametry[] zbranParametry;
	public Text textNazevZbrane;
	public RawImage ikonka;
	int zbranIndex;
	public GameObject neniKoupenaIkonka;
	public GameObject chooseMissionButton;

	void Start () {
		// Restores the last saved weapon without offsetting.
		ZmenZbran(EncryptedPlayerPrefs.GetInt("nastavenaZbran"), false);
	}
	
	public void ZmenZbranOffset (int index) {
		ZmenZbran(index, true);
	}

	public void ZmenZbranNastav (int index) {
		ZmenZbran(index, false);
	}

	void ZmenZbran (int index, bool offset) {
		foreach (ShopObecny poloZbran in shopPolozkaZbran) {
			if (offset) {
				poloZbran.zbranIndex += index;
			} else {
				poloZbran.zbranIndex = index;
			}
			// Example: with 4 weapons, an offset of +1 from index 3 clamps back to 3. The last
			// item's clamped index drives the display below.
			poloZbran.zbranIndex = Mathf.Clamp(poloZbran.zbranIndex, 0, poloZbran.zbranParametry.Length-1);
			zbranIndex = poloZbran.zbranIndex;
			poloZbran.NastavHodnoty();
			// Closes any open popup without opening a new one. StavCekani refreshes the countdown
			// now instead of on the next one-second tick.
			poloZbran.ZobrazPridavaniPanelu(false);
			poloZbran.StavCekani();
		}
		zbranParametry[zbranIndex].AktualizujKoupeniZbrane();

		ikonka.texture = zbranParametry[zbranIndex].ikonkaZbrane.texture;
		textNazevZbrane.text = zbranParametry[zbranIndex].jmenoZbrane;

		if (zbranParametry[zbranIndex].koupena) {
			EncryptedPlayerPrefs.SetInt("nastavenaZbran", zbranIndex);
			neniKoupenaIkonka.SetActive(false);
			chooseMissionButton.SetActive(true);
		} else {
			neniKoupenaIkonka.SetActive(true);
			chooseMissionButton.SetActive(false);
		}
	}
}
