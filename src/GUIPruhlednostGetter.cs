/*
 * Holds a 0 to 1 alpha that GUIPruhlednostSetter applies every frame.
 */
using UnityEngine;

public class GUIPruhlednostGetter : MonoBehaviour {

	[Range (0.0f, 1.0f)]
	public float alpha;
	
}
