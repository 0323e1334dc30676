/*
 * Holds mission prefabs. InitMissionManager clears the drawn list, picks a random regular mission
 * if none is set, and instantiates the current one.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionManager : MonoBehaviour {
	public GameObject miseAktualni;
	public List<GameObject> miseTutorialy = new List<GameObject>();
	public List<GameObject> mise = new List<GameObject>();
	[HideInInspector]
	public List<GameObject> vylosovanaMise = new List<GameObject>();

	public bool extraReward;

	public void InitMissionManager () {
		vylosovanaMise.Clear();
		if (miseAktualni == null) {
			miseAktualni = mise[Random.Range(0,mise.Count)];
		}
		Instantiate(miseAktualni);
		print("Init mission manager");
	}
}
