/// <summary>
/// Reklama.cs - ukladat jako Reklama.cs
/// 
/// V menu scene nastavit: Admob, Tap for tap jako pozadovane reklamy, Jmeno_Taguu hudby, Jmeno_Taguu Admobu,
/// jakCastoZobrazovat nastavit na 1, pokud se ma reklama zobrazovat kazdy pad.
/// 
/// CHARTBOOST - pouziti:
/// - do Reklama.cs pridat using ChartboostSDK;
/// - pro zobrazovane reklamy zaskrtnout prislusny box ve scene Menu
/// </summary>

using UnityEngine;
using GoogleMobileAds.Api;
using ChartboostSDK;

/// <summary>
/// Each instance drives one ad network chosen by jakaReklama, and ReklamaManager finds instances
/// through that field. Caching, showing and hiding act only when the stored counter
/// reklamaPocetSpusteni divides evenly by jakCastoZobrazovat.
/// </summary>
public class Reklama : MonoBehaviour {
	[System.Serializable]	
	public enum JakaReklama {BezReklamy, AdMob, TapForTap, Chartboost, AdBuddiz, TapDaq};
	[System.Serializable]	
	public enum Pozice {Nahore, NahoreVlevo, Dole};
	public JakaReklama jakaReklama;
	public Pozice pozice;
	public bool tapForTapAdView;
	public bool tapForInterstitial;
	public bool chartboostJednou;
	/// <summary>
	/// Static, so once set it holds for every instance and across scene loads until the process
	/// ends.
	/// </summary>
	public static bool chartboostJednouZobrazen = false;
	/// <summary>
	/// These static flags make each network's init branch run once per process, even when a scene
	/// holding this component is loaded again.
	/// </summary>
	public static bool initAdMob;
	public static bool initTapForTap;
	public static bool initAdBuddiz;
	/// <summary>
	/// Per-instance guard that lets ZobrazReklamu act at most once per loaded scene;
	/// OnLevelWasLoaded clears it.
	/// </summary>
	private bool reklamaZobrazena;
	/// <summary>
	/// Example: with 3, ads act on counter values 0, 3, 6 and so on. With 1 they act every time. A
	/// value of 0 makes the modulo throw.
	/// </summary>
	public int jakCastoZobrazovat = 1;
	public string jmenoTaguAdmobu = "System";
	public string jmenoTaguAdBuddiz = "System";
	public string tapForTapAPIkey = "YOUR_TAPFORTAP_API_KEY";

	void Start () {
		InitReklamy();
	}

	/// <summary>
	/// Only three networks have an init branch; any other jakaReklama value passes through the
	/// switch and does nothing.
	/// </summary>
	private void InitReklamy () {
		switch (jakaReklama) {
			case JakaReklama.AdMob:
				if (!initAdMob) {
					initAdMob = true;
					print ("Admob init");
				}
				break;

			case JakaReklama.TapForTap:
				if (!initTapForTap) {
					initTapForTap = true;
					print ("Tap for Tap init");
				}
				break;

			case JakaReklama.AdBuddiz:
				if (!initAdBuddiz) {
					initAdBuddiz = true;
					print ("AdBuddiz init");
				}
				break;
		}
	}

	/// <summary>
	/// Caches a Chartboost interstitial under the same counter gate that ZobrazReklamu uses, so the
	/// later show call has content ready. It is skipped once the one-shot flag is set.
	/// </summary>
	public void CacheReklamy () {
		if (PlayerPrefs.GetInt("reklamaPocetSpusteni") % jakCastoZobrazovat == 0) {
			switch (jakaReklama) {
				case JakaReklama.Chartboost:
					if (!chartboostJednouZobrazen) {
						Chartboost.cacheInterstitial (CBLocation.Default);
						print ("Reklama cache Chartboost");
					}
					break;

				case JakaReklama.AdBuddiz:
					print ("Reklama cache AdBuddiz");
					break;
			}
		}
	}

	public void ZobrazReklamu () {
		if (!reklamaZobrazena && PlayerPrefs.GetInt("reklamaPocetSpusteni") % jakCastoZobrazovat == 0) {
			switch (jakaReklama) {
				case JakaReklama.AdMob:
					print ("Reklama zobrazeni AdMob");
					break;

				case JakaReklama.TapForTap:
					print ("Reklama zobrazeni Tap for Tap");
					break;

				case JakaReklama.Chartboost:
					if (!chartboostJednouZobrazen) {
						Chartboost.showInterstitial (CBLocation.Default);
						print ("Reklama zobrazeni Chartboost");
					}
					// The one-shot flag is set after the show attempt. Because it is static, no
					// Chartboost interstitial is cached or shown again in this process.
					if (chartboostJednou) {
						chartboostJednouZobrazen = true;
					}
					break;

				case JakaReklama.AdBuddiz:
					print ("Reklama zobrazeni AdBuddiz");
					break;

				case JakaReklama.TapDaq:
					print ("Reklama Tap Daq");
					break;
			}
		}
		// This is set even when the counter gate fails, so further calls in the same scene do
		// nothing.
		reklamaZobrazena = true;
	}

	/// <summary>
	/// Uses the same counter gate, so it only hides on counts where ZobrazReklamu could have shown.
	/// </summary>
	public void SchovejReklamu () {
		if (PlayerPrefs.GetInt("reklamaPocetSpusteni") % jakCastoZobrazovat == 0) {
			switch (jakaReklama) {
				case JakaReklama.AdMob:
					print ("Reklama schovavam AdMob");
					break;

				case JakaReklama.TapForTap:
					if (tapForTapAdView) {
						print ("Reklama schovavam Tap for Tap");
					}
					break;
			}
		}
	}

	void OnApplicationQuit () {

	}

	/// <summary>
	/// Unity calls this after a scene loads; clearing the guard allows one more show in the new
	/// scene.
	/// </summary>
	void OnLevelWasLoaded () {
		reklamaZobrazena = false;
	}
}
