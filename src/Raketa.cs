/*
 * Rocket that flies forward with a random speed and spin until it enters a trigger. On hitting, it
 * hides itself, spawns an explosion, plays a random blast sound and calls ZabijLeteckym on every
 * enemy in the Engine-tagged object's list within 10 units. It destroys itself 10 seconds after
 * Start either way.
 */
using UnityEngine;

public class Raketa : MonoBehaviour
{
	public Transform kourZrakety;
	public MeshRenderer raketaMesh;
	public SphereCollider raketaCollider;
	public GameObject vybuch;
	
	bool naraz;
	
	float rychlostRakety;
	float toceniRakety;
	
	Transform tr;
	AudioSource au;

	public AudioClip[] audioVybuch;

	EngineEnemy engineEnemy;

	void Awake()
	{
		engineEnemy = GameObject.FindWithTag("Engine").GetComponent<EngineEnemy>();
	}

	void Start()
	{
		tr = transform;
		au = GetComponent<AudioSource>();

		rychlostRakety = Random.Range(0.3f, 0.4f);
		// Only the sign is kept, so the roll direction is +1 or -1; exactly 0 gives -1.
		toceniRakety = Random.Range(-1f, 1f);
		if (toceniRakety > 0)
			toceniRakety = 1;
		else
			toceniRakety = -1;

        Destroy(gameObject, 10);
	}
	
	void Update()
	{
		if (!naraz)
		{
			// The factor 60 keeps per-frame tuning at 60 fps; speed 0.35 moves 21 units per
			// second.
			tr.Translate(0, 0, rychlostRakety * Time.deltaTime * 60);
			tr.Rotate(0, 0, toceniRakety * rychlostRakety * 10 * Time.deltaTime * 60);
			kourZrakety.position = tr.position;
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(!naraz)
		{
			// The flag makes any later overlap do nothing while the smoke and sound finish.
			naraz = true;
			raketaMesh.enabled = false;
			raketaCollider.enabled = false;
			
			Instantiate(vybuch, tr.position, Quaternion.identity);
			au.PlayOneShot(audioVybuch[Random.Range(0, audioVybuch.Length)]);

			foreach (var enemy in engineEnemy.enemy) 
			{
				if(Vector3.Distance (enemy.transform.position, tr.position) < 10)
					enemy.ZabijLeteckym();
			}

			print("Raketa narazila");
		}
	}
}
