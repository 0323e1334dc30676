/*
 * Unlocks achievements by name and reports them to the platform's social service. Unlock flags are
 * stored in EncryptedPlayerPrefs under each upper-cased name, and NactiStavyAchievmentu rebuilds
 * achievmentyStavy from them before every check or report. achievmentyJmena, androidID, appleID
 * and zvukKonkretniAchievmentu are all read at the same index. An unlock stores the flag, shows
 * the popup and plays the sounds. A report first waits for GPlay_moje.prihlasen or GameCenter_moje.prihlasen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class AchievmentyZasobnik : MonoBehaviour {

	public string[] achievmentyJmena;
	public string[] androidID;
	public string[] appleID;
	public GameObject achievmentGameObject;
	public Text achievmentText;
	public Animator achievmentAnimator;
	public string achievmentAnimatorTrigger;
	public AudioClip zvukObecnyAchievmentu;
	public AudioClip[] zvukKonkretniAchievmentu;
	private AudioSource au;
	/// <summary>
	/// Holds one entry per achievmentyJmena slot, true when the stored flag is 1, and is refilled
	/// from storage each time NactiStavyAchievmentu runs.
	/// </summary>
	private List<bool> achievmentyStavy = new List<bool>();

	void Awake () {
		au = GetComponent<AudioSource>();
		if (achievmentGameObject!=null){
			// The popup stays hidden until the first unlock in this scene turns it on.
			achievmentGameObject.SetActive(false);
		}
	}

	void Start () {
	}
	
	/// <summary>
	/// Names compare case-insensitively. Returns true only for a match that was still locked, and
	/// false for an unknown name or one already unlocked.
	/// </summary>
	public bool AchievmentSplnen(string jmeno){
		NactiStavyAchievmentu();
		for(int i=0;i<achievmentyJmena.Length;i++){
			if (jmeno.ToUpper()==achievmentyJmena[i].ToUpper()){
				if(achievmentyStavy[i]==false){
					// With no per-achievement clips, only the general sound plays.
					if (zvukKonkretniAchievmentu.Length==0){
						UlozAchievment(jmeno, null);
					}
					else{
						UlozAchievment(jmeno, zvukKonkretniAchievmentu[i]);
					}
					return true;
				}
				else{
					print("Achievment "+jmeno+" byl jiz splnen drive, neukladam");
				}
			}
		}
		return false;
	}
	
	void NactiStavyAchievmentu(){
		achievmentyStavy.Clear();
		for(int i=0;i<achievmentyJmena.Length;i++){
			if (EncryptedPlayerPrefs.GetInt(achievmentyJmena[i].ToUpper())==1){
				achievmentyStavy.Add(true);
				print("Achievment "+achievmentyJmena[i]+" splnen drive");
			}
			else{
				achievmentyStavy.Add(false);
			}
		}
	}

	void UlozAchievment(string ach_Nazev, AudioClip _konkretniZvukAchievmentu){
		// The upper-cased key matches what NactiStavyAchievmentu reads.
		EncryptedPlayerPrefs.SetInt(ach_Nazev.ToUpper(), 1);
		if (achievmentGameObject!=null){
			achievmentGameObject.SetActive(true);
		}
		if (achievmentText!=null){
			achievmentText.text = ach_Nazev;
		}
		if (achievmentAnimator!=null){
			achievmentAnimator.SetTrigger(achievmentAnimatorTrigger);
		}
		if (zvukObecnyAchievmentu!=null){
			au.PlayOneShot(zvukObecnyAchievmentu);
		}

		if (_konkretniZvukAchievmentu!=null){
			audio.PlayOneShot(_konkretniZvukAchievmentu);
		}

		print("Ukladam nove splneny achievment "+ach_Nazev.ToUpper());
	}
	
	public void PosliAchievmentyNaServer(){
		NactiStavyAchievmentu();
		StartCoroutine(PosliAchievmentyNaServerCekej());
	}
	
	IEnumerator PosliAchievmentyNaServerCekej(){
		int pocetPokusu = 0;
		// Polls every 0.5 s and silently gives up after 40 tries, about 20 s.
		while(!GPlay_moje.prihlasen && !GameCenter_moje.prihlasen){
			pocetPokusu ++;
			yield return new WaitForSeconds(0.5f);
			if (pocetPokusu>=40){
				print("Nemohl jsem se dlouho prihlasit, prerusuji ...");
				yield break;
			}
		}
		for(int i=0;i<achievmentyJmena.Length;i++){
			// Every unlocked entry is reported on each call, not only newly unlocked ones.
			if (achievmentyStavy[i]==true){
				print("Posilam achievment na server: "+achievmentyJmena[i]);
				
				// An empty appleID array passes null, which skips the iPhone branch.
				if (appleID.Length>0){
					PosliAchievmentNaServer(appleID[i], androidID[i]);
				}
				else{
					PosliAchievmentNaServer(null, androidID[i]);
				}
			}
		}
	}
	
	void PosliAchievmentNaServer(string idAchApple, string idAchAndroid){
		if (idAchApple!=null && (Application.platform == RuntimePlatform.IPhonePlayer)){
			// A progress value of 100 reports the achievement as fully completed.
			Social.ReportProgress (idAchApple, 100 , delegate(bool success) { 
				Debug.Log(success ? "Achievement "+idAchApple+" Apple poslan" : "Achievment Apple chyba");
			});
		}
		else if (Application.platform == RuntimePlatform.Android){
			Social.ReportProgress (idAchAndroid, 100 , delegate(bool success) { 
				Debug.Log(success ? "Achievement "+idAchAndroid+" Android poslan" : "Achievment Android chyba");
			});
		}
	}
}
