/*
 * Hides the tutorial panel and shows loading, then loads Menu when tutorialIndex is -1 or reloads
 * the current scene otherwise.
 */
using UnityEngine;

public class Tutorialy : MonoBehaviour {

	public void DalsiTutorial () {
		IngameUI ingameUI = GameObject.FindWithTag("Player").GetComponent<IngameUI>();
		ingameUI.tutorialPanel.SetActive(false);
		ingameUI.loadingPanel.SetActive(true);

		if (PlayerPrefs.GetInt("tutorialIndex") == -1) {
			Application.LoadLevel("Menu");
		} else {
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
