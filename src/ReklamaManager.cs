/// <summary>
/// ReklamaManager.cs - ukladat jako ReklamaManager.cs
/// 
/// V MENU scene prirazeni reklam pro jejich volani v solve Reklama.cs.
/// V nazvyScenBezReklamy je potreba nastavit nazvy scen, kde se reklamy vubec nenactou.
/// V rewardReklama se nastavuji jednotlive reklamy pro reward, zamysli se nad poradim zobrazeni ctyr reklam.
/// jakaRewardReklama je interne pouzita pro tento ucel.
/// </summary>

using UnityEngine;
using GoogleMobileAds.Api;
using ChartboostSDK;

/// <summary>
/// Collects the scene's Reklama components by their network type. On each scene load it increments
/// the counter that gates them and pre-caches interstitials. Rewarded ads step through
/// rewardReklama in order.
/// </summary>
public class ReklamaManager : MonoBehaviour {
	[System.Serializable]	
	public enum RewardReklama{AdColony, Applovin, Chartboost, Vungle};
	public Reklama adBuddiz;
	public Reklama adMob;
	public Reklama tapForTap;
	public Reklama chartboost;
	public Reklama tapDaq;
	public string[] nazvyScenBezReklamy;
	public RewardReklama[] rewardReklama;
	/// <summary>
	/// Static position in rewardReklama. Each call to ZobrazRewardReklamu moves it forward, and it
	/// returns to 0 on scene load or once the list is exhausted.
	/// </summary>
	public static int jakaRewardReklama;
	public static bool chartboostNeniDostupny = false;
	public string jmenoTaguHudby = "System";

	void Awake () {
		// If two components share a network type, the last one found replaces the earlier one.
		Reklama[] reklamy = FindObjectsOfType<Reklama>();
		foreach (Reklama reklama in reklamy) {
			if (reklama.jakaReklama == Reklama.JakaReklama.AdMob) {
				adMob = reklama;
			} else if (reklama.jakaReklama == Reklama.JakaReklama.TapForTap) {
				tapForTap = reklama;
			} else if (reklama.jakaReklama == Reklama.JakaReklama.Chartboost) {
				chartboost = reklama;
			} else if (reklama.jakaReklama == Reklama.JakaReklama.AdBuddiz) {
				adBuddiz = reklama;
			} else if (reklama.jakaReklama == Reklama.JakaReklama.TapDaq) {
				tapDaq = reklama;
			}
		}
	}

	/// <summary>
	/// The reward position is reset before the exclusion check, so it restarts in every scene.
	/// Scenes listed in nazvyScenBezReklamy return before the increment, so they neither advance
	/// the jakCastoZobrazovat schedule nor cache anything.
	/// </summary>
	void OnLevelWasLoaded () {
		chartboostNeniDostupny = false;
		jakaRewardReklama = 0;

		foreach (string nazevSceny in nazvyScenBezReklamy) {
			if (Application.loadedLevelName == nazevSceny) {
				return;
			}
		}

		// PlayerPrefs.GetInt returns 0 for a missing key, so the first counted load stores 1.
		PlayerPrefs.SetInt("reklamaPocetSpusteni", PlayerPrefs.GetInt("reklamaPocetSpusteni") + 1);

		if(adBuddiz != null) {
			adBuddiz.CacheReklamy();
		}

		// Chartboost caching is skipped when bezReklamy is 1, but the AdBuddiz caching above has
		// no such check.
		if (EncryptedPlayerPrefs.GetInt("bezReklamy") != 1) {
			if (chartboost != null) {
				chartboost.CacheReklamy();
			}
		}
	}

	/// <summary>
	/// Example with rewardReklama = {Applovin, Chartboost}: the first call shows AppLovin, the
	/// second Chartboost, the third finds index 2 equal to Length, resets to 0 and shows the
	/// dialog, and the fourth starts again. An empty array always shows the dialog.
	/// </summary>
	public void ZobrazRewardReklamu () {
		if (jakaRewardReklama < rewardReklama.Length) {

			switch (rewardReklama[jakaRewardReklama]) {
				case RewardReklama.AdColony:
					print ("REWARD: AdColony");
					break;

				case RewardReklama.Applovin:
					AppLovin.ShowRewardedInterstitial();
					print ("REWARD: AppLovin");
					break;

				case RewardReklama.Chartboost:
					Chartboost.showRewardedVideo (CBLocation.MainMenu);
					print ("REWARD: Chartboost");
					break;

				case RewardReklama.Vungle:
					print ("REWARD: Vungle");
					break;
			}

			// The position advances for every entry, including ones that only print and call no
			// SDK.
			jakaRewardReklama++;
		} else {
			jakaRewardReklama = 0;
			FindObjectOfType<GUIDialog>().ZobrazDialog("REWARDED VIDEO IS\nNOT AVAILABLE NOW");
			print ("Zadna reward reklama neni dostupna");
		}
	}

	public void PredRewardem () {
		// FindWithTag returns null when no object has the tag, and GetComponent then throws.
		// PoRewardu restarts the same AudioSource.
		GameObject.FindWithTag(jmenoTaguHudby).GetComponent<AudioSource>().Stop();
		print ("Zastavuji hudbu");
	}

	public void ProvedReward () {
		// Passes the reward to the Menu component on the main camera.
		Camera.main.GetComponent<Menu>().RewardZiskan();
	}

	public void PoRewardu () {
		GameObject.FindWithTag(jmenoTaguHudby).GetComponent<AudioSource>().Play();
		print ("Poustim hudbu");
	}
}
