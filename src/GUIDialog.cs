/*
 * Fills the dialog text, then fires the Zobraz animation trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIDialog : MonoBehaviour {

	public Text dialogText;
	public Animator animator;
	
	public void ZobrazDialog (string text) {
		dialogText.text = text;
		animator.SetTrigger("Zobraz");
	}
	
}
