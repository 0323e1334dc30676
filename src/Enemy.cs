/*
 * Drives one spawned soldier. Start picks its stance. Afterwards, whenever muzuNastavitChovani is
 * true and utoc or vykukuj is set, Update fires the matching IN trigger and uses Invoke to
 * schedule the end of that behavior. An attack also spawns a warning icon and fires tracer trails
 * every 0.15 s. Unless engine.nesmrtelnost is set, it also takes health from the player's Zivoty
 * on a timer. Both behaviors end with the OUT trigger derived from jakyIn, then reopen
 * muzuNastavitChovani after a delay. On death, EnemyTarget and ZabijLeteckym stop the timers with
 * CancelInvoke.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

	/// <summary>
	/// This gate controls new behavior. Update only reads utoc or vykukuj while it is true, and
	/// each behavior clears it until its end timer sets it again.
	/// </summary>
	public bool muzuNastavitChovani = true;
	public bool utoc;
	public bool vykukuj;
	public Postoj postoj;
	public Strana strana;
	public TypEnemy typEnemy;
	public Transform poziceDetekceIkonky;
	public float jakDlouhoTrvaUtok = 15f;
	public float jakCastoUbiraZivoty = 5f;
	public int kolikUbiraZivotu=10;
	public float jakDlouhoVykukuje = 5f;
	public float jakDlouhoDetekujiEnemyho = 2f;
	public bool detekceAditivni = true;
	public bool detekceTypZustava = true;
	public float dalsiChovaniMin;
	public float dalsiChovaniMax;
	public ZbranConstrain zbranConstrain;
	public Transform trailPrefab;
	public Transform trailStart;
	public GameObject zableskyGo;
	public EnemyTarget targetLeteckeho;
	/// <summary>
	/// Set once this soldier's kill has been counted. It stops further damage from
	/// UtokUbirejZivotyInvoke and prevents a second score in EnemyTarget.
	/// </summary>
	[HideInInspector]
	public bool zapocitan;
	[HideInInspector]
	public Transform instancovanaDetekceIkonka;
	[HideInInspector]
	public Transform instancovanaIkonkaVarovani;
	[HideInInspector]
	public GUIDetekceIkonka guiUkazatelDetekceIkonka;
	[HideInInspector]
	public Transform tr;
	[HideInInspector]
	public Engine engine;
	[HideInInspector]
	public EngineZabijeniVrade engineZabijeniVrade;
	[HideInInspector]
	public Nadech nadech;
	[HideInInspector]
	public Ovladani ovladani;
	[HideInInspector]
	public Mireni mireni;
	[HideInInspector]
	public RagdollPrepinac ragdollPrepinac;
	[HideInInspector]
	public Body body;
	[HideInInspector]
	public Strileni strileni;
	[HideInInspector]
	public IngameUI ingameui;
	[HideInInspector]
	public AudioSource au;
	private Animator animator;
	private Transform spawnPozice;
	private Zivoty zivoty;
	private bool zvukStopnut;
	public Mesh zakladniMesh;
	
	/// <summary>
	/// Names the entry trigger of the current behavior. The exit trigger comes from swapping "IN"
	/// for "OUT", so "IN Vykukovani klecici" becomes "OUT Vykukovani klecici".
	/// </summary>
	private string jakyIn = "";
	
	public enum Postoj{
		ZaRohem,
		Klecici,
		Stojici,
		KleciciNeboStojici
	}
	
	public enum Strana{
		Leva,
		Prava
	}
	
	public enum TypEnemy{
		BezTypu,
		Obecny,
		A,
		B,
		C,
		D,
		Officer
	}
	
	void Awake () {
		au = GetComponent<AudioSource>();
	}
	
	void Start () {
		GameObject player = GameObject.FindWithTag("Player");
		ovladani = player.GetComponent<Ovladani>();
		mireni = player.GetComponent<Mireni>();
		strileni = player.GetComponent<Strileni>();
		zivoty = player.GetComponent<Zivoty>();
		body = player.GetComponent<Body>();
		nadech = player.GetComponent<Nadech>();
		ingameui = player.GetComponent<IngameUI>();
		GameObject engineGameObject = GameObject.FindWithTag("Engine");
		engine = engineGameObject.GetComponent<Engine>();
		engineZabijeniVrade = engineGameObject.GetComponent<EngineZabijeniVrade>();
		ragdollPrepinac = GetComponent<RagdollPrepinac>();
		tr = transform;
		animator = GetComponent<Animator>();
		// KleciciNeboStojici resolves to Stojici or Klecici with even odds, so the later switches
		// never see it.
		if (postoj == Postoj.KleciciNeboStojici) {
			if (Random.value > 0.5f) {
				postoj = Postoj.Stojici;
			} else {
				postoj = Postoj.Klecici;
			}
		}
		switch(postoj){
			// ZaRohem also enters through the standing trigger.
			case Postoj.ZaRohem:
			case Postoj.Stojici:
				animator.SetTrigger("IN Stojici");
				break;
			case Postoj.Klecici:
				animator.SetTrigger("IN Klecici");
				break;
		}
		// Stores the same Transform reference as tr, not a copy of the position.
		spawnPozice = tr;
		zableskyGo.SetActive(false);
		GetComponent<RagdollPrepinac>().Init();
		// Restores the first renderer in cilNahrazovani to zakladniMesh, the mesh that
		// RozctvrtPostavu may swap out later.
		ragdollPrepinac.cilNahrazovani[0].sharedMesh = zakladniMesh;
	}
	
	void Update(){
		if (muzuNastavitChovani){
			if (utoc){
				// The flags are consumed here, so one request starts exactly one attack.
				utoc = false;
				muzuNastavitChovani = false;
				instancovanaIkonkaVarovani = Instantiate(ovladani.ikonkaVarovani) as Transform;
				instancovanaIkonkaVarovani.SetParent(ingameui.scopePanel.transform);
				instancovanaIkonkaVarovani.GetComponent<GUISledujObjekt>().sledovanyObjekt = poziceDetekceIkonky;
				switch(postoj){
					case Postoj.Stojici:
						jakyIn = "IN Strileni stojici";
						animator.SetTrigger(jakyIn);
						break;
					case Postoj.ZaRohem:
						if(strana==Strana.Leva){
							jakyIn = "IN Strileni za rohem";
							animator.SetTrigger("IN Strileni za rohem");
						}
						else if (strana==Strana.Prava){
							jakyIn = "IN Strileni za rohem M";
							animator.SetTrigger(jakyIn);
						}
						break;
					case Postoj.Klecici:
						jakyIn = "IN Strileni klecici";
						animator.SetTrigger(jakyIn);
						break;
				}
				// Trails start 1 s into the attack and repeat every 0.15 s until UtokZastavInvoke
				// or a kill cancels them.
				InvokeRepeating("DelejTrailyInvoke", 1f, 0.15f);
				if (engine.nesmrtelnost==false){
					// The first hit lands after one full interval. With the defaults of 5 s and a
					// 15 s attack, at most three hits fall inside the attack.
					InvokeRepeating("UtokUbirejZivotyInvoke", jakCastoUbiraZivoty, jakCastoUbiraZivoty);
				}
				Invoke("UtokZastavInvoke", jakDlouhoTrvaUtok);
				// Gives each attack its own random pitch between 0.7 and 1.3.
				au.pitch = Random.Range(0.7f, 1.3f);
				au.Play();
			}
			else if(vykukuj){
					vykukuj = false;
					muzuNastavitChovani = false;
					switch(postoj){
						case Postoj.Stojici:
						jakyIn = "IN Vykukovani stojici";
							animator.SetTrigger(jakyIn);
							break;
						case Postoj.ZaRohem:
							if(strana==Strana.Leva){
								jakyIn = "IN Vykukovani za rohem";
								animator.SetTrigger(jakyIn);
							}
							else if (strana==Strana.Prava){
								jakyIn = "IN Vykukovani za rohem M";
								animator.SetTrigger(jakyIn);
							}
							break;
						case Postoj.Klecici:
						jakyIn = "IN Vykukovani klecici";
							animator.SetTrigger(jakyIn);
							break;
					}
					// Peeking only plays animations and deals no damage or trails.
					Invoke("ZastavVykukovaniInvoke", jakDlouhoVykukuje);
			}
		}
		
		if (!zvukStopnut){
			// Once zivotyHlavniho reaches 0, the audio source is disabled for good, and
			// zvukStopnut stops this check from running again.
			if (zivoty.zivotyHlavniho<=0){
				zvukStopnut = true;
				au.enabled = false;
			}
		}
	}
	
	void UtokUbirejZivotyInvoke(){
		// The timer cancels itself once this soldier is counted as killed or zivotyHlavniho is
		// already 0.
		if (zapocitan==false && zivoty.zivotyHlavniho>0f){
			if (engine.budeKonecHry==false && ovladani.muzuOvladatKameru){
				//Zvolim jestli v jakem kypre ubiru zivoty
				if (Random.value>0.5f && zivoty.zivotyPomocneho>0f){
					// While armor is above 0, it takes the whole hit and can go below 0. For
					// example, armor 5 and a hit of 10 leave armor at -5 and health unchanged.
					if (zivoty.armorPomocneho>0f){
						zivoty.armorPomocneho-=kolikUbiraZivotu;
					}
					else{
						zivoty.zivotyPomocneho-=kolikUbiraZivotu;
					}
					zivoty.animatorZivotu.SetTrigger("zivotyPomocneho");
					// Health is clamped to 0..100 before it is saved under "zivoty2".
					zivoty.zivotyPomocneho = Mathf.Clamp(zivoty.zivotyPomocneho, 0f, 100f);
					EncryptedPlayerPrefs.SetFloat("zivoty2", zivoty.zivotyPomocneho);
				}
				else{
					if (zivoty.armorHlavniho>0){
						zivoty.armorHlavniho-=kolikUbiraZivotu;
					}
					else{
						zivoty.zivotyHlavniho-=kolikUbiraZivotu;
					}
					zivoty.animatorZivotu.SetTrigger("zivotyHlavniho");
					zivoty.zivotyHlavniho = Mathf.Clamp(zivoty.zivotyHlavniho, 0f, 100f);
					EncryptedPlayerPrefs.SetFloat("zivoty1", zivoty.zivotyHlavniho);
				}
				zivoty.NastavZivotyGUI();
			}
		}
		else{
			CancelInvoke("UtokUbirejZivotyInvoke");
		}
	}
	
	void DelejTrailyInvoke(){
		Instantiate(trailPrefab, trailStart.position, Quaternion.identity);
		zableskyGo.SetActive(true);
	}
	
	void UtokZastavInvoke(){
		animator.SetTrigger(jakyIn.Replace("IN","OUT"));
		CancelInvoke("UtokUbirejZivotyInvoke");
		CancelInvoke("DelejTrailyInvoke");
		if (instancovanaIkonkaVarovani!=null){
			Destroy(instancovanaIkonkaVarovani.gameObject);
		}
		if (zableskyGo!=null){
			zableskyGo.SetActive(false);
		}
		// After an attack the cooldown is a fixed 2 s. After peeking, ZastavVykukovaniInvoke waits
		// a random time between dalsiChovaniMin and dalsiChovaniMax.
		Invoke("MuzeNastaviChovaniInvoke", 2f);
		au.Stop();
	}
	
	void ZastavVykukovaniInvoke(){
		animator.SetTrigger(jakyIn.Replace("IN","OUT"));
		float tmpDelay = Random.Range(dalsiChovaniMin, dalsiChovaniMax);
		Invoke("MuzeNastaviChovaniInvoke", tmpDelay);
	}
	
	void MuzeNastaviChovaniInvoke(){
		muzuNastavitChovani = true;
		tr = spawnPozice;
	}
	
	/// <summary>
	/// Cancels every pending Invoke on this component, including the damage, trail and behavior
	/// timers, so no timer left over can reopen muzuNastavitChovani.
	/// </summary>
	public void ZrusVsechnyInvoky(){
		CancelInvoke();
		Destroy(zableskyGo);
	}
	
	/// <summary>
	/// Handles a kill by air strike. It sets budeKonecHry, which makes UtokUbirejZivotyInvoke stop
	/// dealing damage, and ends the game. It then ragdolls the body and pushes its first rigidbody
	/// with force 6000, radius 10 and upward modifier 3. Finally, targetLeteckeho does the kill
	/// bookkeeping.
	/// </summary>
	public void ZabijLeteckym(){
		engine.budeKonecHry = true;
		engine.KonecHry(true);
		ragdollPrepinac.Ragdoll(true);
		ragdollPrepinac.rigidBody[0].AddExplosionForce(6000f, tr.position, 10f, 3f);
		CancelInvoke("UtokUbirejZivotyInvoke");
		CancelInvoke("DelejTrailyInvoke");
		targetLeteckeho.ZabijEnemyho();
	}
}
