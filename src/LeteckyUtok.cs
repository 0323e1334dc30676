using UnityEngine;

public class LeteckyUtok : MonoBehaviour {
	public GUINastavText guiNastavText;

	public GameObject buttonLeteckyUtok;
	public Transform poziceLeteckeho;
	public Transform raketaPrefab;

	GameObject engineGO;
	Engine engine;
	EngineEnemy engineEnemy;

	void Awake () {
	}

	// Use this for initialization
	void Start () {
		engineGO = GameObject.FindWithTag("Engine");
		engine = engineGO.GetComponent<Engine>();
		engineEnemy = engineGO.GetComponent<EngineEnemy>();
	}

	public void SpustLeteckyUtok () {
		int pocetAirstriku = (int)EncryptedPlayerPrefs.GetFloat(guiNastavText.encryptedPlayerPrefs);
		if (pocetAirstriku > 0 && !engine.budeKonecHry) {
			foreach (Enemy p in engineEnemy.enemy) {
				float podq = 1f;
				Vector3 poznice = new Vector3(Random.Range(-podq,podq), podq, Random.Range(-podq,podq));
				Transform a = Instantiate(raketaPrefab, poziceLeteckeho.position + poznice, Quaternion.identity) as Transform;
				a.LookAt(p.transform.position);
			}
			pocetAirstriku -- ;
			print ("Letecky utok");
		}
		EncryptedPlayerPrefs.SetFloat(guiNastavText.encryptedPlayerPrefs, pocetAirstriku);
		guiNastavText.Nastav();
	}
}
