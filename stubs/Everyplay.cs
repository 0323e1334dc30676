// Stands in for the Everyplay video-recording SDK: a plain stand-in that keeps the recording and
// paused state and prints what it does.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Everyplay {
	static bool recording, paused;
	static readonly Dictionary<string, object> metadata = new Dictionary<string, object>();

	public static void SetMetadata (string key, object value) {
		metadata[key] = value;
	}

	public static bool IsRecording () {
		return recording;
	}

	public static bool IsPaused () {
		return paused;
	}

	public static void StartRecording () {
		recording = true;
		paused = false;
		Debug.Log("Everyplay: recording started");
	}

	public static void PauseRecording () {
		if (!recording) return;
		paused = true;
		Debug.Log("Everyplay: recording paused");
	}

	public static void ResumeRecording () {
		if (!paused) return;
		paused = false;
		Debug.Log("Everyplay: recording resumed");
	}

	public static void StopRecording () {
		recording = paused = false;
		Debug.Log("Everyplay: recording stopped");
	}

	/// <summary>
	/// This only logs the stored metadata; the real SDK plays back the recorded video.
	/// </summary>
	public static void PlayLastRecording () {
		Debug.Log("Everyplay: playing last recording (" + string.Join(", ", metadata.Select(m => m.Key + "=" + m.Value)) + ")");
	}
}
