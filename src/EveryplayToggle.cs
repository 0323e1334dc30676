/*
 * Mirrors the saved "everyplay" PlayerPrefs value on a UI toggle and writes it back when the user
 * changes it, tinting the normal colour with barvaAktivovaneho when on and barvaNormalniho when
 * off.
 */
using UnityEngine;
using UnityEngine.UI;

public class EveryplayToggle : MonoBehaviour {

	public Toggle toggleEveryplay;
	private bool init;

	public Color barvaNormalniho = Color.white;
	public Color barvaAktivovaneho = Color.red;


	// Use this for initialization
	void Start () {

		if(PlayerPrefs.GetInt("everyplay")==1) {
			toggleEveryplay.isOn = true;
			ZmenBarvu(barvaAktivovaneho);
			print("Everyplay bude aktivovano");
		}
		else {
			toggleEveryplay.isOn = false;
			ZmenBarvu(barvaNormalniho);
			print("Everyplay bude deaktivovano");
		}

		init = true;
	}
	
	public void VypniZapniEveryplay () {
	
		// init is false until Start has set isOn from the saved value, so calls made while Start
		// sets it do not write PlayerPrefs.
		if(init) {

			if(toggleEveryplay.isOn) {
				PlayerPrefs.SetInt("everyplay",1);
				ZmenBarvu(barvaAktivovaneho);
				print("Everyplay zapnuto");
			}
			else {
				PlayerPrefs.SetInt("everyplay",0);
				ZmenBarvu(barvaNormalniho);
				print("Everyplay vypnuto");
			}
		}
	}

	private void ZmenBarvu(Color barva) {

		ColorBlock cb = toggleEveryplay.colors;
		cb.normalColor = barva;
		toggleEveryplay.colors = cb;
		// Cycling enabled makes the toggle show the new normal colour at once.
		toggleEveryplay.enabled = false; 
		toggleEveryplay.enabled = true;
	}
}
