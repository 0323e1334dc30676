/*
 * Drives Everyplay recording across scene loads and does nothing unless the "everyplay"
 * PlayerPrefs value is 1. Each loaded scene not in vylouceneLevely starts or resumes recording.
 * SdilejVideo stops recording, tags the video with the saved pocetZabitych count and opens the
 * last recording.
 */
using UnityEngine;

public class EveryplayManager : MonoBehaviour {

	/// <summary>
	/// Static so it survives scene changes; SdilejVideo sets it so the next Nahravej starts a fresh
	/// recording even while one is running.
	/// </summary>
	public static bool vynutNoveNahravani = false;
	public string[] vylouceneLevely;

	public string metadataKey = "level";

	private void NastavMetadata() {
		Everyplay.SetMetadata(metadataKey, EncryptedPlayerPrefs.GetInt("pocetZabitych").ToString());
	}

	void OnLevelWasLoaded() {

		// vylouceni
		foreach(string s in vylouceneLevely) {

			if(s==Application.loadedLevelName) {
				return;
			}
		}

		Nahravej();
	}

	private void Nahravej() {
		
		if(PlayerPrefs.GetInt("everyplay")==1) {

			// nove nahravani
			if(!Everyplay.IsRecording() || vynutNoveNahravani == true) {
				Everyplay.StartRecording();
				vynutNoveNahravani = false;
				print("Everyplay nove nahravani");
			}
			// pokracuj v predchozim nahravani
			else if(Everyplay.IsPaused()) {
				Everyplay.ResumeRecording();
				print("Everyplay pokracuj v predchozim nahravani");
			}
		}
	}

	public void Pauza() {
		
		if(PlayerPrefs.GetInt("everyplay")==1) {
			Everyplay.PauseRecording();
			print("Everyplay pauza");
		}
	}
	
	public void Pokracuj() {
		
		if(PlayerPrefs.GetInt("everyplay")==1) {
			Nahravej();
		}
	}
	
	public void Stop() {
		if(PlayerPrefs.GetInt("everyplay")==1) {
			Everyplay.StopRecording();
			print("Everyplay stop");
		}
	}
	
	public void SdilejVideo() {
		
		if(PlayerPrefs.GetInt("everyplay")==1) {
			vynutNoveNahravani = true;
			Stop();
			NastavMetadata();
			Everyplay.PlayLastRecording();
			print("Everyplay sdilim video");
		}
	}
}
