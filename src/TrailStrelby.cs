/*
 * Moves a shot trail at 160 units per second toward the player's position, jittered by up to 0.1
 * sideways and up, and destroys it on arrival.
 */
using UnityEngine;

public class TrailStrelby : MonoBehaviour 
{
	private GameObject go;
	private Transform tr;

	private Vector3 kamLetiTrail;

	void Awake () 
	{
		go=gameObject;
		tr=transform;
	}

	void Start () 
	{
		kamLetiTrail=GameObject.FindWithTag("Player").transform.position+new Vector3(Random.Range(-0.1f,0.1f),Random.Range(-0.1f,0.1f),-0.1f);
	}
	
	void Update () 
	{
		tr.position=Vector3.MoveTowards(tr.position,kamLetiTrail,Time.deltaTime*160);

		if(tr.position==kamLetiTrail)
		{
			Destroy(go);
		}
	}

}
