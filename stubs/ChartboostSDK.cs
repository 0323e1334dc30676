// Stands in for the Chartboost ad SDK: a plain stand-in that prints what it caches and shows.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK {
	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation("Default");
		public static readonly CBLocation MainMenu = new CBLocation("MainMenu");

		readonly string name;

		CBLocation (string name) {
			this.name = name;
		}

		public override string ToString () {
			return name;
		}
	}

	public static class Chartboost {
		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

		public static void cacheInterstitial (CBLocation location) {
			cached.Add(location);
			Debug.Log("Chartboost: interstitial cached at " + location);
		}

		/// <summary>
		/// This only logs and removes the cached location; the real SDK displays an interstitial
		/// ad.
		/// </summary>
		public static void showInterstitial (CBLocation location) {
			Debug.Log("Chartboost: interstitial " + (cached.Remove(location) ? "shown" : "none cached") + " at " + location);
		}

		public static void showRewardedVideo (CBLocation location) {
			Debug.Log("Chartboost: rewarded video shown at " + location);
		}
	}
}
