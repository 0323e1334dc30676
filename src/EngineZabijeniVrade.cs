/*
 * Keeps a three-second window after each ZacniNovyOdpocet call; while it runs zabijimVrade is
 * true, and once it expires the flag clears and kolikatyVrade returns to 0.
 */
using UnityEngine;

public class EngineZabijeniVrade : MonoBehaviour {


	private float odpocetCasuZabitiPosledniho = 0f;	// pocita, jestli muze hrac vrazdit dalsi respekt
	
	[HideInInspector]
	public bool zabijimVrade;	// hrac nemuze ztratit respekt na vrazdeni
	[HideInInspector]
	public int kolikatyVrade;	// kolikaty nevinnej je zabity
	
	private float casNaZabitiVrade = 3f;	// doba odpoctu po zabiti

	// Update is called once per frame
	void Update () {
	
		odpocetCasuZabitiPosledniho -= Time.deltaTime;
		
		if(odpocetCasuZabitiPosledniho<=0f) {
			zabijimVrade = false;
			kolikatyVrade = 0;
		}
		else {
			zabijimVrade = true;
		}
	}
	
	public void ZacniNovyOdpocet() {
		
		odpocetCasuZabitiPosledniho = casNaZabitiVrade;
	}
	
}
