/*
 * Launches an airstrike when the stored strike count is positive and the game is not ending. One
 * missile per enemy is spawned near poziceLeteckeho and aimed at that enemy, and the count then
 * drops by one.
 */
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
		// The count is stored as a float and truncated here. It is written back unchanged when no
		// strike happens.
		int pocetAirstriku = (int)EncryptedPlayerPrefs.GetFloat(guiNastavText.encryptedPlayerPrefs);
		if (pocetAirstriku > 0 && !engine.budeKonecHry) {
			foreach (Enemy enemy in engineEnemy.enemy) {
				float rozptyl = 1f;
				// The offset is up to 1 unit either way on x and z, and always 1 unit up.
				Vector3 posun = new Vector3(Random.Range(-rozptyl,rozptyl), rozptyl, Random.Range(-rozptyl,rozptyl));
				Transform raketa = Instantiate(raketaPrefab, poziceLeteckeho.position + posun, Quaternion.identity) as Transform;
				raketa.LookAt(enemy.transform.position);
			}
			pocetAirstriku -- ;
			print ("Letecky utok");
		}
		EncryptedPlayerPrefs.SetFloat(guiNastavText.encryptedPlayerPrefs, pocetAirstriku);
		guiNastavText.Nastav();
	}
}
