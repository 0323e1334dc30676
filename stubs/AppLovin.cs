// Stands in for the AppLovin ad SDK: a plain stand-in that loads and shows rewarded ads and, as
// the SDK does, answers a show with events sent by name to the listener object on the next frame.
using System.Collections;
using UnityEngine;

public static class AppLovin {
	static bool loaded;
	static string listener;

	public static void SetSdkKey (string key) {
		Debug.Log("AppLovin: SDK key " + key);
	}

	public static void InitializeSdk () {
		loaded = false;
		Debug.Log("AppLovin: initialized");
	}

	public static void LoadRewardedInterstitial () {
		loaded = true;
		Debug.Log("AppLovin: rewarded interstitial loaded");
	}

	public static void SetUnityAdListener (string gameObjectName) {
		listener = gameObjectName;
		Debug.Log("AppLovin: listener " + gameObjectName);
	}

	public static void ShowRewardedInterstitial () {
		string[] events = loaded ? new[] { "VIDEOBEGAN", "REWARDAPPROVED", "VIDEOSTOPPED" } : new[] { "LOADFAILED" };
		Debug.Log("AppLovin: " + (loaded ? "showing rewarded interstitial" : "no rewarded interstitial loaded"));
		loaded = false;
		// The SDK's events arrive on a later frame, never inside the show call.
		GameObject go = listener == null ? null : GameObject.Find(listener);
		MonoBehaviour runner = go == null ? null : go.GetComponent<MonoBehaviour>();
		if (runner != null) runner.StartCoroutine(Send(go, events));
	}

	static IEnumerator Send (GameObject go, string[] events) {
		yield return null;
		foreach (string ev in events) {
			if (go == null) yield break;
			go.SendMessage("onAppLovinEventReceived", ev);
		}
	}
}
