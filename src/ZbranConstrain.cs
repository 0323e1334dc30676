/*
 * Pins the weapon to `kCemuPripnout` each frame while `drziZbran` holds; once released, it makes
 * `rb` physics-driven and pushes it with an explosion force, only once.
 */
using UnityEngine;

public class ZbranConstrain : MonoBehaviour 
{
	public bool drziZbran=true;
	private bool zbranPustena;

	public Transform kCemuPripnout;
	public Rigidbody rb;
	private Transform tr;

	void Awake () 
	{
		tr=transform;
	}

	void Update () 
	{
	    if(drziZbran)
		{
			tr.position=kCemuPripnout.position;
			tr.rotation=kCemuPripnout.rotation;
		}
		else if(!zbranPustena)
		{
			zbranPustena=true;
			rb.isKinematic=false;
			rb.AddExplosionForce(1000f,tr.position-Vector3.down*0.5f,2f);
		}
	}
}
