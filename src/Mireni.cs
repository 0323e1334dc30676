/*
 * While the camera may be controlled, aims a shot every frame. A straight camera ray measures
 * distance. The shot direction copies the camera and is tilted by drop and wind, both growing with
 * the smoothed distance. A second ray along that direction, on the Default layer, records the
 * predicted hit, its rigidbody, tag and root, drives the distance text and places the on-screen
 * marker.
 */
using UnityEngine;

public class Mireni : MonoBehaviour
{
	public Transform zamirenyRootRovneho;

	public Vector3 zamirenyKonec;
	public GameObject zamirenyGameObject;
	public Rigidbody zamirenyRB;
	public Transform zamirenyRoot;
	public string zamirenyTag;

	public Transform detekceIkonka;

	public UnityEngine.UI.Text vzdalenostText;

	public Transform smerVystrelu;

	public RectTransform ukazatelSkutecnehoVystrelu;

	Vector3 zamirenyKonecRovneho;
	float vzdalenostRovneho;
	float animovanaVzdalenostRovneho;
	Ovladani ovladani;
	Transform kamera;
	Vitr vitr;

	public float poklesStrely = 0.005f;

	void Awake () {
		kamera = Camera.main.transform;
		ovladani = GetComponent<Ovladani>();
		vitr = GetComponent<Vitr>();
	}

	void Update ()
	{
		if(ovladani.muzuOvladatKameru) {
			Ray rayRovneho = new Ray(kamera.position,kamera.forward);
			RaycastHit hitRovneho;
			// On a miss, the previous distance and root are kept.
			if(Physics.Raycast(rayRovneho,out hitRovneho, Mathf.Infinity)) {
				vzdalenostRovneho = hitRovneho.distance;
				zamirenyRootRovneho = hitRovneho.transform.root;
			}

			#region Posunuti strely

			// The direction starts from the camera pose and is then rotated in degrees. A smoothed
			// distance of 100 with poklesStrely 0.005 and no wind tilts it 0.5 degrees down about
			// X. Each unit of wind adds distance*0.015 degrees on its axis.
			smerVystrelu.rotation = kamera.rotation;
			smerVystrelu.position = kamera.position;
			// Eases toward the measured distance at a rate of deltaTime*3, so a sudden change in
			// distance does not make the deflection jump.
			animovanaVzdalenostRovneho = Mathf.Lerp(animovanaVzdalenostRovneho,vzdalenostRovneho,Time.deltaTime*3);

			// Posunuti podle vzdalenost a vitr
			smerVystrelu.Rotate(new Vector3(poklesStrely*animovanaVzdalenostRovneho - vitr.vyslednyVitr.y*animovanaVzdalenostRovneho*0.015f,
			                                vitr.vyslednyVitr.x*animovanaVzdalenostRovneho*0.015f,0));


			#endregion

			Ray ray = new Ray(smerVystrelu.position,smerVystrelu.forward);
			RaycastHit hit;
			// If this ray misses, zamirenyKonec keeps the last hit and the marker stays there.
			if(Physics.Raycast(ray,out hit, Mathf.Infinity,1<<LayerMask.NameToLayer("Default"))) {
				if(hit.collider.tag == "KonecLevelu") {
					vzdalenostText.text = "Infinity";
				} else {
					vzdalenostText.text = ((int)hit.distance).ToString() + " YARDS";
				}
				zamirenyKonec = hit.point;
				zamirenyRB = hit.rigidbody;
				zamirenyGameObject = hit.collider.gameObject;
				zamirenyTag = zamirenyGameObject.tag;
				zamirenyRoot = hit.transform.root;
			}

			ukazatelSkutecnehoVystrelu.position = Camera.main.WorldToScreenPoint(zamirenyKonec);
		}
	}


}
