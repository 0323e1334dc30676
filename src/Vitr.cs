/*
 * Every jakCastoMenitVitr seconds a random increment shifts the target wind novyVitr, while each
 * frame vyslednyVitr eases toward it and the arrow and text show it. When either silaVetru or the
 * interval is 0, the panel is hidden and the wind stays zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class Vitr : MonoBehaviour {
	public float silaVetru;
	[HideInInspector]
	public Vector3 vyslednyVitr;
	public GameObject vitrPanel;
	public RectTransform vitrSipka;
	public Text vitrSipkaText;
	Vector3 novyVitr;
	public float jakCastoMenitVitr = 6;

	void Awake () {

	}

	void Start () {
		if (silaVetru > 0 && jakCastoMenitVitr > 0) {
			vitrPanel.SetActive(true);
			InvokeRepeating("NahodnyVitrInvoke", 0, jakCastoMenitVitr);
		} else {
			vitrPanel.SetActive(false);
		}
	}

	/// <summary>
	/// The displayed number is the magnitude truncated to one decimal, then doubled: 1.37 gives 1.3
	/// and shows 2.6. The Lerp factor of deltaTime×0.02 moves about 2% of the gap per second.
	/// </summary>
	void Update () {
		// Posunuti vetroznaku
		vitrSipka.rotation = Quaternion.LookRotation (Vector3.forward, vyslednyVitr);

		// Aktualizace textu
		vitrSipkaText.text = (((int)(vyslednyVitr.magnitude*10) / 10f)*2).ToString ();

		// Aktualizace vyslednyVitr
		vyslednyVitr = Vector3.Lerp (vyslednyVitr, novyVitr, Time.deltaTime*0.02f);
	}

	void NahodnyVitrInvoke () {
		if (silaVetru > 0) {
			// The vertical part is scaled down to a fifth of the horizontal range.
			Vector3 _novyVitr = new Vector3 (Random.Range(-silaVetru, silaVetru), Random.Range(-silaVetru, silaVetru)*0.2f, 0);
			// An increment that would push the target to magnitude 6 or more is dropped, leaving
			// the target unchanged. The y clamp then runs on every tick.
			if (Vector3.Magnitude (novyVitr + _novyVitr) < 6) {
				novyVitr += _novyVitr;
			}
			novyVitr = new Vector3 (novyVitr.x, Mathf.Clamp(novyVitr.y, -1, 1),0);
		}
	}
}
