/*
 * Builds the English mission goal line and the end-of-mission result line from the Engine on the
 * same object, and for the result also from the player's Zivoty. NastavSpravnyPopisek maps the
 * task to a phrase and appends time and wind suffixes. PopisekMiseKonec checks death first, then
 * timeout, then the task with the passed success flag, and returns the text upper-cased.
 */
using UnityEngine;

public class EnginePopisky : MonoBehaviour {

	public string NastavSpravnyPopisek() {

		Engine eng = GetComponent<Engine>();

		string s = string.Empty;

		// Only the three target-enemy tasks name typEnemyho; a task matching no branch leaves s
		// empty, so the result is just the suffixes.
		if(eng.ukolMise==Engine.UkolMise.ZabijKonkretnihoEnemyho) {

			if(eng.zabitiNespravnehoUkonciMisi) {
				s = "Kill only enemy "+eng.typEnemyho;
			}
			else {
				s = "Kill enemy "+eng.typEnemyho;
			}
		}
		else if(eng.ukolMise==Engine.UkolMise.ZabijPoporade) {
			s = "Kill enemies in order";
		}
		else if(eng.ukolMise==Engine.UkolMise.NajdiKonkretnihoEnemyho) {
			s = "Detect enemy "+eng.typEnemyho;
		}
		else if(eng.ukolMise==Engine.UkolMise.ZabijCast) {
			s = "Kill enemies";
		}
		else if(eng.ukolMise==Engine.UkolMise.ZabijVsechny) {
			s = "Kill all enemies";
		}
		else if(eng.ukolMise==Engine.UkolMise.ZabijMirenou) {
			s = "Kill with a controlled shot";
		}
		else if(eng.ukolMise==Engine.UkolMise.ZabijsNadechem) {
			s = "Kill with held breath";
		}
		else if(eng.ukolMise==Engine.UkolMise.ZabijHeadshotem) {
			s = "Shoot enemies to the head";
		}
		else if(eng.ukolMise==Engine.UkolMise.ZabijLimb) {
			s = "Shoot enemies to limbs";
		}
		else if(eng.ukolMise==Engine.UkolMise.ZabijBody) {
			s = "Shoot enemies to the body";
		}


		// Suffixes stack in this order, e.g. ZabijCast with a time limit and silaVetru 2 gives
		// "Kill enemies in time with wind"; zero or negative wind adds nothing.
		if(eng.miseOmezenaCasem) {
			s += " in time";
		}

		if(eng.silaVetru>0) {
			s += " with wind";
		}

		return s;
	}
	
	public string PopisekMiseKonec(bool miseSplnena) {

		GameObject go = GameObject.FindWithTag("Player");
		Zivoty zivoty = go.GetComponent<Zivoty>();
		Engine eng = GetComponent<Engine>();

		string s = string.Empty;

		// Death outranks every other outcome, including a timed-out mission, and also writes 0 to
		// the encrypted "zivoty1" value.
		if(zivoty.zivotyHlavniho<=0f) {
			s = "YOU ARE DEAD";
			EncryptedPlayerPrefs.SetFloat("zivoty1",0f);
		}
		else if(eng.miseOmezenaCasem && eng.casNaMisi<=0f) {
			s = "TIME'S OUT";
		}
		else if(eng.ukolMise==Engine.UkolMise.ZabijKonkretnihoEnemyho) {

			if(miseSplnena) {
				s = eng.typEnemyho+" IS DEAD";
			}
			else {
				s = eng.typEnemyho+" IS STILL ALIVE";
			}
		}
		else if(eng.ukolMise==Engine.UkolMise.ZabijPoporade) {

			if(miseSplnena) {
				s = "ALL ENEMIES WERE KILLED";
			}
			else {
				s = "ENEMIES WERE NOT KILLED IN ORDER";
			}
		}
		else if(eng.ukolMise==Engine.UkolMise.NajdiKonkretnihoEnemyho) {

			if(miseSplnena) {
				s = eng.typEnemyho+" WAS DETECTED";
			}
			else {
				s = eng.typEnemyho+" WAS NOT DETECTED";
			}
		}
		else if(eng.ukolMise==Engine.UkolMise.ZabijCast) {

			if(miseSplnena) {
				if(eng.pocetPotrebnychZabiti>0) {
					s = "ENEMIES ARE DEAD";
				}
				else {
					s = "ENEMIES ARE DEAD";
				}
			}
			else {
				s = "SOME ENEMIES SURVIVED";
			}
		}
		else if(eng.ukolMise==Engine.UkolMise.ZabijVsechny) {

			if(miseSplnena) {
				s = "ALL ENEMIES ARE DEAD";
			}
			else {
				s = "TRY AGAIN";
			}
		}
		else if(eng.ukolMise==Engine.UkolMise.ZabijMirenou) {

			if(miseSplnena) {
				if(eng.pocetPotrebnychZabiti>0) {
					s = "ENEMIES ARE DEAD";
				}
				else {
					s = "ENEMIES ARE DEAD";
				}
			}
			else {
				s = "YOU HAVE TO USE CONTROLLED FIRE";
			}
		}
		else if(eng.ukolMise==Engine.UkolMise.ZabijsNadechem) {

			if(miseSplnena) {
				if(eng.pocetPotrebnychZabiti>0) {
					s = "ENEMIES ARE DEAD";
				}
				else {
					s = "ENEMIES ARE DEAD";
				}
			}
			else {
				s = "YOU HAVE TO HOLD YOUR BREATH";
			}
		}
		else if(eng.ukolMise==Engine.UkolMise.ZabijHeadshotem) {

			// Here and for limb and body shots, pocetPotrebnychZabiti above zero gives "ENEMIES
			// ARE DEAD", and zero or less gives "ALL ENEMIES ARE DEAD".
			if(miseSplnena) {
				if(eng.pocetPotrebnychZabiti>0) {
					s = "ENEMIES ARE DEAD";
				}
				else {
					s = "ALL ENEMIES ARE DEAD";
				}
			}
			else {
				s = "YOU HAVE TO AIM FOR THE HEAD";
			}
		}
		else if(eng.ukolMise==Engine.UkolMise.ZabijLimb) {

			if(miseSplnena) {
				if(eng.pocetPotrebnychZabiti>0) {
					s = "ENEMIES ARE DEAD";
				}
				else {
					s = "ALL ENEMIES ARE DEAD";
				}
			}
			else {
				s = "YOU HAVE TO SHOOT THE LIMBS";
			}
		}
		else if(eng.ukolMise==Engine.UkolMise.ZabijBody) {

			if(miseSplnena) {
				if(eng.pocetPotrebnychZabiti>0) {
					s = "ENEMIES ARE DEAD";
				}
				else {
					s = "ALL ENEMIES ARE DEAD";
				}
			}
			else {
				s = "YOU HAVE TO SHOOT THE BODY";
			}
		}

		// Upper-casing also puts the typEnemyho text in capitals, so every returned string is all
		// caps.
		return s.ToUpper();
	}

}
