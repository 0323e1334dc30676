/*
 * Shows the current mission's name, prefixed "DEBUG | ", in this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugJmenoMise : MonoBehaviour {

	void Start () {
		GetComponent<Text>().text = "DEBUG | "+GameObject.FindWithTag("MissionManager").GetComponent<MissionManager>().miseAktualni.name;
	}
}
