/*
 * After each scene load, activates only the tutorial object at the stored tutorialIndex and
 * deactivates the rest. An index of -1 leaves them untouched, and an out-of-range index
 * deactivates all of them.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour {
	public GameObject[] tutorial;

	void OnLevelWasLoaded () {
		int _tutIndex = PlayerPrefs.GetInt("tutorialIndex");
		int _zjisteno = 0;

		if (_tutIndex != -1) {
			foreach (GameObject tut in tutorial) {
				if (_zjisteno == _tutIndex) {
					tut.SetActive(true);
				} else {
					tut.SetActive(false);
				}
				_zjisteno++;
			}
		}
		print ("Nastavuji spravny tutorial popisek");
	}
}
