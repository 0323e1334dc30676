/*
 * Draws a two-point line between start and end. The positions are captured only when shown, so the
 * line does not follow them afterwards.
 */
using UnityEngine;

public class Laser : MonoBehaviour {

	public LineRenderer line;
	public Transform start;
	public Transform end;
	
	void Start ()
	{
		line.enabled = false;
	}

	public void ZobrazLaser () {
		line.enabled = true;
		line.SetPosition(0,start.position);
		line.SetPosition(1,end.position);
	}

	public void SchovejLaser () {
		line.enabled = false;
	}
}
