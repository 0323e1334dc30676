/*
 * Hides this object, disables its Selectable, or shows listed objects, depending on platform,
 * network state and stored values chosen in the inspector. ProvedSchovejKdyz runs in Awake or
 * Start per autoProvadeni, or can be called directly. The iPhone and web player checks activate a
 * non-empty zobrazGameObject list instead of hiding this object. Every other check acts only when
 * that list is empty. Every enabled check is evaluated, and any match can hide the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUISchovejKdyz : MonoBehaviour {

	public enum AutoProvadeni {										// automaticke provadeni funkce ProvedSchovejKdyz()
		Vypnuto,
		Awake,														// v Awake()
		Start														// v Start()
		}  
		

		public enum TypPromenne {
		Int,
		Float
	}
	
	public AutoProvadeni autoProvadeni;								// typ automatickeho provadeni
	public TypPromenne typPromenne;							// int nebo float PlayerPrefs
	
	public GameObject[] zobrazGameObject;
	
	// pokud splnena jedna z nasledujicich podminek, tak se dany GameObject neaktivuje
	public bool neniInternet;
	public bool deaktivujKdyzNeniInternet;
	public bool jeToIphone;
	public bool jeToAndroid;
	public bool jeToWindowsPhone;
	public bool jeToWebGL;
	public bool jeToWebPlayer;
	public bool mamGamepad;
	public bool nemamGamepad;
	public bool kdyzNeniPodporaEveryplay;
	public bool deaktivujKdyzNeniPodporaEveryplay;
	public bool encryptedPlayerPrefs;
	public bool schovejKdyzJeNula;
	public string schovejKdyzJeNulaPromenna;
	public bool schovejKdyzNeniJedna;
	public string schovejKdyzNeniJednaPromenna;
	public bool schovejKdyzJeJedna;
	public string schovejKdyzJeJednaPromenna;
	
	[HideInInspector]
	public bool provedeneno;
	
	void Awake () {
		if (autoProvadeni == AutoProvadeni.Awake) {
			ProvedSchovejKdyz();
			provedeneno = true;
		}
	}
	
	void Start () {
		if (autoProvadeni == AutoProvadeni.Start) {
			ProvedSchovejKdyz();
			provedeneno = true;
		}
	}
	
	public void ProvedSchovejKdyz () {										// provede akci, kterou si v inspektoru nastavi uzivatel
		// Reachability is read only at call time, and nothing here reactivates the object if the
		// connection returns.
		if (neniInternet && Application.internetReachability == NetworkReachability.NotReachable) {
			if (zobrazGameObject.Length == 0) {
				gameObject.SetActive(false);
			}
		}
		
		if (deaktivujKdyzNeniInternet && Application.internetReachability == NetworkReachability.NotReachable) {
			if (zobrazGameObject.Length == 0) {
				// Expects a Selectable, such as a Button, on this same object.
				GetComponent<Selectable>().interactable = false;
			}
		}
		
		if (jeToIphone && Application.platform == RuntimePlatform.IPhonePlayer) {
			if (zobrazGameObject.Length == 0) {
				gameObject.SetActive(false);
			} else {
				foreach (GameObject go in zobrazGameObject) {
					go.SetActive(true);
				}
			}
		}
		
		if (jeToAndroid && Application.platform == RuntimePlatform.Android) {
			if (zobrazGameObject.Length == 0) {
				gameObject.SetActive(false);
			}
		}
		
		if (jeToWindowsPhone) {

		}
		
		if (jeToWebGL) {

		}
		
		if (jeToWebPlayer) {
			// Covers both the Windows and OS X web player runtimes.
			if (Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer) {
				if (zobrazGameObject.Length == 0) {
					gameObject.SetActive(false);
				} else {
					foreach (GameObject go in zobrazGameObject) {
						go.SetActive(true);
					}
				}
			}
		}
		
		if (schovejKdyzJeNula) {															//	PlayerPrefs
			// encryptedPlayerPrefs picks the store for all three value checks, but typPromenne
			// only affects this zero check; the other two always read ints.
			if (encryptedPlayerPrefs) {
				if (typPromenne == TypPromenne.Int) {
					if (EncryptedPlayerPrefs.GetInt(schovejKdyzJeNulaPromenna) == 0) {
						if (zobrazGameObject.Length == 0) {
							gameObject.SetActive(false);
						}
					}
				} else {
					if (Mathf.Approximately(EncryptedPlayerPrefs.GetFloat(schovejKdyzJeNulaPromenna), 0)) {
						if (zobrazGameObject.Length == 0) {
							gameObject.SetActive(false);
						}
					}
				}
			} else {
				// An unset PlayerPrefs key reads as 0, so a missing value also hides the object.
				if (PlayerPrefs.GetInt(schovejKdyzJeNulaPromenna) == 0) {
					if (zobrazGameObject.Length == 0) {
						gameObject.SetActive(false);
					}
				}
			}
		}
		
		// Hides for any stored value other than 1; with plain PlayerPrefs a missing key reads as 0
		// and so hides too.
		if (schovejKdyzNeniJedna) {
			if (encryptedPlayerPrefs) {
				if (EncryptedPlayerPrefs.GetInt(schovejKdyzNeniJednaPromenna) != 1) {
					if (zobrazGameObject.Length == 0) {
						gameObject.SetActive(false);
					}
				}
			} else {
				if (PlayerPrefs.GetInt(schovejKdyzNeniJednaPromenna) != 1) {
					if (zobrazGameObject.Length == 0) {
						gameObject.SetActive(false);
					}
				}
			}
		}
		
		// Opposite of the previous check: hides only when the stored value is exactly 1.
		if (schovejKdyzJeJedna) {
			if (encryptedPlayerPrefs) {
				if (EncryptedPlayerPrefs.GetInt(schovejKdyzJeJednaPromenna) == 1) {
					if (zobrazGameObject.Length == 0) {
						gameObject.SetActive(false);
					}
				}
			} else {
				if (PlayerPrefs.GetInt(schovejKdyzJeJednaPromenna) == 1) {
					if (zobrazGameObject.Length == 0) {
						gameObject.SetActive(false);
					}
				}
			}
		}
	}
	
}
