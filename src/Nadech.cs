/*
 * Toggles breath holding. Holding drains the fill bar and switches the shake animator to no shake.
 * Releasing refills the bar and calls Shake.ShakePoVystrelu.
 */
using UnityEngine;

public class Nadech : MonoBehaviour {
	[HideInInspector]
	public float vybijeniNadechu;
	public float nabijeniNadechu;
	public GUIFillAmount vyplnNadechu;
	[HideInInspector]
	public bool dechZadrzen;

	Shake shake;

	public GameObject buttonNadech;

	void Awake () {
		vybijeniNadechu = EncryptedPlayerPrefs.GetFloat("breath");
		vyplnNadechu.casVyprazdnovani = vybijeniNadechu;
		vyplnNadechu.casVyplnovani = nabijeniNadechu;
		shake = GetComponent<Shake>();
	}

	// Use this for initialization
	void Start () {}

	public void ZadrzDech () {
		if(!dechZadrzen) {
			dechZadrzen = true;
			vyplnNadechu.vyprazdnuj = true;
			vyplnNadechu.vyplnuj = false;
			shake.shakeAnimator.SetTrigger("Bez Shaku");
			// Auto-release comes after the time the remaining fill lasts, e.g. a 4 s drain time
			// with the bar half full gives 2 s.
			Invoke("DechDoselInvoke", vybijeniNadechu * vyplnNadechu.image.fillAmount);
		} else {
			dechZadrzen = false;
			vyplnNadechu.vyprazdnuj = false;
			vyplnNadechu.vyplnuj = true;

			shake.ShakePoVystrelu();
			CancelInvoke("DechDoselInvoke");
		}
	}

	/// <summary>
	/// Called while dechZadrzen is true, so ZadrzDech takes the release branch.
	/// </summary>
	void DechDoselInvoke () {
		ZadrzDech();
	}
}
