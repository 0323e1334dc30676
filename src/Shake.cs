/*
 * Builds the camera's local rotation each frame from Ovladani's angles plus the animated shake
 * helper's euler angles scaled by maxVelikostShaku. In Awake the stored handling value is
 * subtracted from that scale once. ShakePoVystrelu fires a random shake trigger.
 */
using UnityEngine;

public class Shake : MonoBehaviour
{
	public float maxVelikostShaku;

	public Animator shakeAnimator;
	public Transform shakeHelper;
	public Transform trKamera;

	Ovladani ovladani;

	void Awake()
	{
		ovladani = GetComponent<Ovladani>();
		maxVelikostShaku -= EncryptedPlayerPrefs.GetFloat("handling");
	}

	void Update()
	{
		Quaternion rotaceShake = shakeHelper.localRotation;
		Quaternion rotaceKamera = trKamera.localRotation;

		float otaceniXShakem = 0;
		float otaceniYShakem = 0;

		otaceniXShakem = rotaceShake.eulerAngles.x * maxVelikostShaku;
		otaceniYShakem = rotaceShake.eulerAngles.y * maxVelikostShaku;

		// Pitch uses the negated otaceniY, so an upward drag tilts the view up.
		rotaceKamera.eulerAngles = new Vector3(-ovladani.otaceniY + otaceniXShakem, ovladani.otaceniX + otaceniYShakem, 0);

		trKamera.localRotation = rotaceKamera;
	}

	public void ShakePoVystrelu() 
	{
		// The upper bound is exclusive, so the trigger is Shake1 to Shake4.
		int nahodne = Random.Range(1, 5);
		shakeAnimator.SetTrigger("Shake" + nahodne);
	}
}
