/*
 * Marks one spawn point and creates a random soldier prefab there on request. Awake lifts the
 * marker 1 unit and drops it along its own down axis onto the first collider below, so a
 * hand-placed point sits on the ground. InstacujEnemaka copies stance, side, type and every timing
 * setting from EngineEnemy into the new Enemy. It then registers the soldier in EngineEnemy.enemy.
 */
using UnityEngine;

public class EnemySpawn : MonoBehaviour {

	/// <summary>
	/// Set after a soldier spawns here, and never cleared by this class.
	/// </summary>
	public bool spawnPouzity;
	public Enemy.Postoj postoj;
	public Enemy.Strana strana;
	[HideInInspector]
	public Enemy.TypEnemy typEnemy;
	private EnemyZasobnik enemyZasobnik;

	void Awake () {
		Transform tr = transform;
		tr.position+=Vector3.up;
		Vector3 playerDown = tr.TransformDirection(Vector3.down);
		RaycastHit hit;
		if(Physics.Raycast(tr.position, playerDown , out hit)){
			tr.position = hit.point;
		}
	}
	
	public void InstacujEnemaka(){
		Transform tr = transform;
		enemyZasobnik = GameObject.FindWithTag("Player").GetComponent<EnemyZasobnik>();
		// The int overload of Random.Range excludes its upper bound, so any index from 0 to
		// Length-1 can be picked.
		GameObject enemyGo = Instantiate(enemyZasobnik.enemies[		
				Random.Range(0,enemyZasobnik.enemies.Length)], tr.position, tr.rotation
			) as GameObject;
		Enemy enemyScript = enemyGo.GetComponent<Enemy>();
		enemyScript.strana = strana;
		enemyScript.postoj = postoj;
		enemyScript.typEnemy = typEnemy;
		EngineEnemy enemyEngine = GameObject.FindWithTag("Engine").GetComponent<EngineEnemy>();
		enemyScript.jakDlouhoTrvaUtok = enemyEngine.jakDlouhoTrvaUtok;
		enemyScript.jakCastoUbiraZivoty = enemyEngine.jakCastoUbiraZivoty;
		enemyScript.kolikUbiraZivotu = enemyEngine.kolikUbiraZivotu;
		enemyScript.dalsiChovaniMin = enemyEngine.dalsiChovaniMin;
		enemyScript.dalsiChovaniMax = enemyEngine.dalsiChovaniMax;
		enemyScript.jakDlouhoVykukuje = enemyEngine.jakDlouhoVykukuje;
		enemyScript.jakDlouhoDetekujiEnemyho = enemyEngine.jakDlouhoDetekujiEnemyho;
		enemyScript.detekceAditivni = enemyEngine.detekceAditivni;
		enemyScript.detekceTypZustava = enemyEngine.detekceTypZustava;
		enemyEngine.enemy.Add(enemyScript);
		spawnPouzity = true;
	}
}
