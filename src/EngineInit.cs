/*
 * Loads the Init scene additively when no MissionManager-tagged object exists, then in Start finds
 * it again and calls InitMissionManager.
 */
using UnityEngine;

public class EngineInit : MonoBehaviour {

	private GameObject mm;
	
	// Use this for initialization
	void Awake () {

		mm = GameObject.FindWithTag("MissionManager");

		if(mm==null) {
			Application.LoadLevelAdditive("Init");
		}
	}
	
	void Start () 
	{
		mm = GameObject.FindWithTag("MissionManager");
		mm.GetComponent<MissionManager>().InitMissionManager();
	}
	
}
