/*
 * Switches a soldier between animation and physics and handles dismemberment. Init must run first:
 * it turns the ragdoll off, caches the CharacterJoint of each spousteciRB entry by index, and
 * finds the player's Mireni, whose zamirenyKonec sets where every blood effect appears.
 * RozctvrtPostavu acts only once per body. It matches the hit rigidbody against spousteciRB and
 * uses that index for the mesh arrays and the joints.
 */
using UnityEngine;
using System.Collections.Generic;

public class RagdollPrepinac : MonoBehaviour {
	
	public Rigidbody[] rigidBody;
	public Collider[] kolidery;
	public SkinnedMeshRenderer[] cilNahrazovani;
	public Rigidbody[] spousteciRB;
	public Mesh[] pridruzenyMeshUstreleny;
	public Mesh[] pridruzenyMeshRozstreleny;
	public Transform casticeUstreleni;
	public Transform casticeRozstreleni;
	public Transform casticeNormalni;
	private bool postavaRozctvrcena;
	private List<CharacterJoint> pridruzenyJoint = new List<CharacterJoint>();
	private bool muzuMenitAnimator;
	/// <summary>
	/// Each special blood effect plays at most once per body, and later calls fall back to
	/// casticeNormalni.
	/// </summary>
	private bool muzuRozstreleny = true;
	private bool muzuUstreleny = true;
	private Mireni mireni;
	private Animator animator;

	public void Init () {
		animator = GetComponent<Animator>();
		Ragdoll(false);
		pridruzenyJoint.Clear();
		foreach(Rigidbody rb in spousteciRB){
			pridruzenyJoint.Add(rb.GetComponent<CharacterJoint>());
		}
		muzuMenitAnimator = true;
		mireni = GameObject.FindWithTag("Player").GetComponent<Mireni>();
	}
	
	public void RozctvrtPostavu(Rigidbody hledanyRB, bool rozstrel, bool ustrel){
		if (postavaRozctvrcena==false){
			postavaRozctvrcena = true;
			// When both are requested, one is kept at random with even odds.
			if(rozstrel==true&&ustrel==true){
				if (Random.value > 0.5f){
					ustrel = false;
				}
				else{
					rozstrel = false;
				}
			}
			for(int i=0;i<spousteciRB.Length;i++){
				if (hledanyRB==spousteciRB[i]){
					if (rozstrel==true){
						foreach(SkinnedMeshRenderer mrkr in cilNahrazovani){
							// A null mesh at this index leaves the renderers unchanged, but blood
							// still sprays.
							if (pridruzenyMeshRozstreleny[i]!=null){
								mrkr.sharedMesh = pridruzenyMeshRozstreleny[i];
							}
						}
						PrskniKrev(true, false);
					}
					else if (ustrel==true){
						// Zero break limits let any force break the joint, so the part comes
						// loose.
						pridruzenyJoint[i].breakForce = 0;
						pridruzenyJoint[i].breakTorque = 0;
						foreach(SkinnedMeshRenderer mrkr in cilNahrazovani){
							if (pridruzenyMeshUstreleny[i]!=null){
								mrkr.sharedMesh = pridruzenyMeshUstreleny[i];
							}
						}
						PrskniKrev(false, true);
					}
					break;
				}
			}
		}
		else{
			// Later hits on an already dismembered body only spray normal blood.
			PrskniKrev(false, false);
		}
	}
	
	public void PrskniKrev(bool rozstreleny, bool ustreleny){
		if (rozstreleny==true && muzuRozstreleny==true && casticeRozstreleni!=null){
			if (rozstreleny==true&&muzuRozstreleny==true){
				Instantiate(casticeRozstreleni, mireni.zamirenyKonec, Quaternion.identity);
				muzuRozstreleny = false;
			}
		}
		else if (ustreleny==true && muzuUstreleny==true && casticeUstreleni!=null){
			if (ustreleny==true&&muzuUstreleny==true){
				Instantiate(casticeUstreleni, mireni.zamirenyKonec, Quaternion.identity);
				muzuUstreleny = false;
			}
		}
		else if (casticeNormalni!=null){
			Instantiate(casticeNormalni, mireni.zamirenyKonec, Quaternion.identity);
		}
	}
	
	public void Ragdoll(bool stav){
		// muzuMenitAnimator becomes true only after Init's own Ragdoll(false) call, so that first
		// call leaves the animator as it was.
		if (animator!=null && muzuMenitAnimator){
			animator.enabled = !stav;
		}
		foreach(Rigidbody rb in rigidBody){
			rb.isKinematic = !stav;
		}
		foreach(Collider kld in kolidery){
			kld.enabled = stav;
		}
	}
}
