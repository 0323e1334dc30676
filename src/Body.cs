/*
 * Holds the score values EnemyTarget awards for head, body and limb kills.
 */
using UnityEngine;

public class Body : MonoBehaviour {
	
	public int bodyHead;
	public int bodyLimb;
	public int bodyBody;

}
