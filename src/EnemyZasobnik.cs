/*
 * Holds the soldier prefabs that EnemySpawn picks from at random.
 */
using UnityEngine;

public class EnemyZasobnik : MonoBehaviour {

	public GameObject[] enemies;
}
