/*
 * On Android or iPhone, loads the Menu scene at start. In every case it then destroys its own
 * object.
 */
using UnityEngine;

public class DoMenu : MonoBehaviour {

	void Start () {
		if (Application.platform == RuntimePlatform.Android||
			Application.platform == RuntimePlatform.IPhonePlayer){
			Application.LoadLevel("Menu");
		}
		Destroy(gameObject);
	}
}
