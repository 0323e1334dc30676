/*
 * Keeps one object alive across scenes that starts the AppLovin SDK with ID, preloads a rewarded
 * interstitial and receives its events by name. It passes load failure, reward, and video start
 * and stop on to ReklamaManager.
 */
using UnityEngine;

public class AppLovin_moje : MonoBehaviour {

	public string ID;

	void Awake() {

		// The listener is registered by this name, so events reach onAppLovinEventReceived only
		// while the name matches.
		gameObject.name = "AppLovin_moje";
		
		DontDestroyOnLoad(gameObject);
	}

	void Start () {

		if(Application.platform!=RuntimePlatform.WindowsEditor) {
		
			AppLovin.SetSdkKey (ID);
			AppLovin.InitializeSdk ();
			
			// preload a rewarded interstitial ad
			AppLovin.LoadRewardedInterstitial();

			AppLovin.SetUnityAdListener (gameObject.name);
		}
	}

	void onAppLovinEventReceived (string ev)
	{

	//adLoaded is triggered when any ad is returned from AppLovin
	  if(string.Equals(ev, "LOADEDBANNER"))
	  {

	  }
	  
	  if(string.Equals(ev, "LOADEDINTER"))
	  {
	  }
	  
	  if(string.Equals(ev, "LOADEDREWARDED"))
	  {

	  }

	  if(string.Equals(ev, "LOADFAILED"))
	  {
		  FindObjectOfType<ReklamaManager>().ZobrazRewardReklamu();
	  }

	  if(string.Equals(ev, "REWARDAPPROVED"))
	  {
		  // Loads the next rewarded ad before the reward is granted, so one is ready for the next
		  // showing.
		  AppLovin.LoadRewardedInterstitial();
		  FindObjectOfType<ReklamaManager>().ProvedReward();
	  }

	  if(string.Equals(ev, "VIDEOBEGAN"))
	  {
		FindObjectOfType<ReklamaManager>().PredRewardem();
	  }

	  if(string.Equals(ev, "VIDEOSTOPPED"))
	  {
		FindObjectOfType<ReklamaManager>().PoRewardu();
	  }
	
		print("EVENT:"+ev);
	}
}
