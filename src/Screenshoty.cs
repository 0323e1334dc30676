/*
 * Holds an inspector choice mistoUkladani and a private disk string, with no behaviour.
 */
using UnityEngine;

public class Screenshoty : MonoBehaviour {
	[System.Serializable]	
	public enum MistoUkladani {C, D, E};
	public MistoUkladani mistoUkladani;
	string disk;
}
