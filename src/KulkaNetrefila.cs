/*
 * When a Kulka-tagged collider leaves this trigger, calls KulkaPredNarazem on it.
 */
using UnityEngine;

public class KulkaNetrefila : MonoBehaviour {

	void OnTriggerExit (Collider other) {
		if (other.tag == "Kulka") {
			other.GetComponent<Kulka>().KulkaPredNarazem();
			print("Kulka netrefila");
		}
	}
	
}
