/*
 * Moves a bullet forward every frame and watches a line cast from it to the prepinacOvladani
 * transform. When that cast hits, impact is treated as close: the camera is detached, player
 * steering ends and the trailing wave objects stay behind in world space. Impact itself comes when
 * the distance to the hit transform stops shrinking, which triggers knockback, an EnemyTarget kill
 * and hides the bullet. One second after that first step, ZnicKameruInvoke restores scope control
 * and removes the bullet.
 */
using UnityEngine;
using System.Collections.Generic;

public class Kulka : MonoBehaviour
{

	public Transform prepinacOvladani;
	public Transform kameraKulka;
	public ColorCorrectionCurves ccc;
	public MeshFilter meshFilter;

	public Animator animator;
	public Animator animatorKamery;

	Transform tr;
	Ovladani ovladani;
	GameObject go;
	Mireni mireni;
	Strileni strileni;
	Engine engine;
	IngameUI ingameui;

	/// <summary>
	/// Cleared on impact so Update stops translating the bullet.
	/// </summary>
	bool letKulky = true;
	bool kulkaNarazila;

	bool kulkaPredNarazem;
	float predchoziVzdalenost;
	Transform trefenyCollider;

	public Transform tlakovaVlnaStart;
	public Transform tlakovaVlnaPrefab;
	/// <summary>
	/// Destroyed Unity objects compare equal to null, so every loop over this list checks each
	/// entry for null.
	/// </summary>
	List<Transform> poleVln = new List<Transform>();

	[HideInInspector]
	public bool trefilaCil;

	/// <summary>
	/// Parented to the bullet so each wave moves with it until KulkaPredNarazem detaches it.
	/// </summary>
	void VyrabejTlakovouVlnuInvoke () {
		Transform vlna = Instantiate(tlakovaVlnaPrefab,tlakovaVlnaStart.position,tlakovaVlnaStart.rotation) as Transform;
		vlna.parent = tr;
		poleVln.Add(vlna);
	}

	public void AnimujKameru () {
		animatorKamery.SetTrigger("Animuj");
	}

	void Awake () {
		tr = transform;
		go = gameObject;
		GameObject player = GameObject.FindWithTag("Player");
		ovladani = player.GetComponent<Ovladani>();
		mireni = player.GetComponent<Mireni>();
		strileni = player.GetComponent<Strileni>();
		ingameui = player.GetComponent<IngameUI>();
		engine = GameObject.FindWithTag("Engine").GetComponent<Engine>();

		if(player.GetComponent<Termovize>().termovize) {
			ccc.enabled = true;
		}

		// First wave after 0.2 s, then one every 0.2 s until ZnicKameruInvoke cancels it.
		InvokeRepeating("VyrabejTlakovouVlnuInvoke", 0.2f, 0.2f);
	}

	void Update () {
		if(letKulky) {
			tr.Translate(0, 0, strileni.rychlostKulky * Time.deltaTime);
		}

		if(!kulkaPredNarazem) {
			RaycastHit hit;
			// Only Default-layer colliders count, and the reach ahead of the bullet is wherever
			// the prepinacOvladani transform sits.
			if (Physics.Linecast(tr.position, prepinacOvladani.position,out hit,1<<LayerMask.NameToLayer("Default"))) {
				KulkaPredNarazem();
				trefilaCil = true;
				trefenyCollider = hit.collider.transform;
				// A huge start value means the first distance comparison can never report the
				// bullet as moving away.
				predchoziVzdalenost = 10000000;
			}
			Debug.DrawLine(tr.position,prepinacOvladani.position);
		}  else {
			if(trefilaCil) {
				float nynejsiVzdalenost = Vector3.Distance(tr.position, trefenyCollider.position);
				// Impact is the first frame the distance to the hit transform's origin grows: 50,
				// 30, 10, then 12 calls KulkaNarazila. The origin is measured, not the hit point.
				// If KulkaPredNarazem is called from outside, trefilaCil stays false and this
				// check never runs.
				if (predchoziVzdalenost < nynejsiVzdalenost) {
					KulkaNarazila();
				}
				predchoziVzdalenost = nynejsiVzdalenost;
			}
		}
	}

	public void KulkaPredNarazem () {
		Invoke("ZnicKameruInvoke",1);
		kameraKulka.parent = null;
		// If the player was not steering the bullet, the camera animation is stopped by trigger
		// before steering is switched off.
		if(!ovladani.muzuOvladatKulku) animatorKamery.SetTrigger("ZastavAnimaci");
		ovladani.muzuOvladatKulku = false;
		ovladani.joystickZacatekPohybuImage.enabled = false;
		ovladani.joystickKonecPohybuImage.enabled = false;
		kulkaPredNarazem = true;

		foreach(Transform v in poleVln) {	// Vlna je posunuta do svetoveho prostoru
			if(v != null) {
				v.parent = null;
				v.GetComponent<TlakovaVlna>().posouvejVlnu = false;
			}
		}
	}

	void KulkaNarazila () {
		// Update keeps calling this every frame while the distance grows, so the flag makes the
		// body run once.
		if(!kulkaNarazila) {
			kulkaNarazila = true;
			strileni.Odhozeni(tr.position);
			if(trefenyCollider.tag == "EnemyTarget") {
				mireni.zamirenyRB = trefenyCollider.rigidbody;
				mireni.zamirenyKonec = mireni.zamirenyRB.transform.position;
				trefenyCollider.GetComponent<EnemyTarget>().ZabijEnemyhoTarget();
				engine.pocetZabitychMirenou++;
			} else {
				print("Kulka narazila");
			}
			// Removing the mesh hides the bullet while its GameObject lives on until
			// ZnicKameruInvoke destroys it.
			meshFilter.mesh = null;
			letKulky = false;	
			animator.enabled = false;
		}
	}

	void ZnicKameruInvoke () {
		CancelInvoke("VyrabejTlakovouVlnuInvoke");
		// When TestujMisi(false) returns true, none of the restoration below runs, so the bullet
		// and its camera are not destroyed here.
		if(!engine.TestujMisi(false)) {
			foreach(Animator a in strileni.animatory) {
				if (a != null) {
					a.speed = 1;
				}
			}
			strileni.ZapniMuzuStriletRizeny();
			ovladani.muzuOvladatKameru = true;
			ingameui.scopePanel.SetActive(true);
			ingameui.scopeImage.SetActive(true);
			ovladani.kulkaInit = false;
			ovladani.laser.SchovejLaser();
			foreach(Transform v in poleVln) {
				if(v != null) {
					Destroy(v.gameObject);
				}
			}
			GameObject.FindWithTag("Player").GetComponent<IngameUI>().ukolMisePanel.SetActive(true);
			engine.muzuPocitatCas = true;
			Destroy(kameraKulka.gameObject);
			
			Destroy(go);
		}
	}
}
