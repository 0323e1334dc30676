/*
 * Shows a stored number in this object's Text, once in Start and again whenever Nastav is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUINastavText : MonoBehaviour {
	
	public enum TypPromenne {
		Int,
		Float
	}
	
	public TypPromenne typPromenne;
	
	public string playerPrefs;
	public string encryptedPlayerPrefs;
	
	private Text nastavenyText;
	
	void Awake () {
		nastavenyText = GetComponent<Text>();
	}
	
	void Start () {
		Nastav();
	}
	
	public void Nastav () {
		if (nastavenyText != null) {
			// A non-empty plain key wins and is read as an int. Otherwise the encrypted key is
			// read per typPromenne. With both keys empty the text is unchanged.
			if (playerPrefs.Length > 0) {
				nastavenyText.text = PlayerPrefs.GetInt(playerPrefs).ToString();
			} else if (encryptedPlayerPrefs.Length > 0) {
				if (typPromenne == TypPromenne.Int) {
					nastavenyText.text = EncryptedPlayerPrefs.GetInt(encryptedPlayerPrefs).ToString();
				} else {
					nastavenyText.text = EncryptedPlayerPrefs.GetFloat(encryptedPlayerPrefs).ToString();
				}
			}
		}
	}
}
