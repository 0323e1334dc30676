/*
 * Sets up a mission offer card. Start draws a mission from MissionManager.mise not yet in the
 * drawn list and shows its description, rewards and a random portrait. It also rolls whether the
 * extra reward is kept. PustMisi stores the chosen mission as current and loads the level,
 * reloading it when already in Level. Outside Level, it first requires enough stored life.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class MissionPlay : MonoBehaviour {
	public Text textObtiznost;
	public Text textPopis;

	public GameObject imageNormal;
	public Text textRewardNormal;

	public GameObject imageGold;
	public Text textRewardGold;

	public GameObject imageVrtulnik;
	public Text textRewardVrtulnik;

	public RawImage obrazekMise;

	public Texture[] hlavy;

	MissionManager missionManager;
	GameObject vybranaMise;

	float minimumZivotu = 20;

	void Start () {
		missionManager = GameObject.FindWithTag("MissionManager").GetComponent<MissionManager>();

		HledejMisi(missionManager.mise);
	}

	void HledejMisi (List<GameObject> poleMisi) {
		int max = poleMisi.Count;
		int rnd;
		int pokus = 0;
		do {
			rnd = UnityEngine.Random.Range(0,max);
			pokus ++;
			// After 1000 tries the loop stops and the last draw is used even if already drawn.
			// This happens once every mission has been taken.
			if (pokus > 1000) {
				print("Nemuzu najit index");
				break;
			}
		} while(missionManager.vylosovanaMise.Contains(poleMisi[rnd]));

		missionManager.vylosovanaMise.Add(poleMisi[rnd]);


		// The components are read from the prefab, not from a spawned instance.
		Engine engine = poleMisi[rnd].GetComponent<Engine>();
		EnginePopisky ep = poleMisi[rnd].GetComponent<EnginePopisky>();

		ZmenRewardPodleMisi();

		obrazekMise.texture = hlavy[UnityEngine.Random.Range(0,hlavy.Length)];

		#region Jmeno popisku misi

		textPopis.text = ep.NastavSpravnyPopisek();

		#endregion
		#region Reward


		// A zero or negative reward hides its icon instead of showing a number.
		if (engine.rewardNormal > 0) {
			textRewardNormal.text = "+" + engine.rewardNormal.ToString();
		} else {
			imageNormal.SetActive(false);
		}
		if (engine.rewardGold > 0) {
			textRewardGold.text = "+"+engine.rewardGold.ToString();
		} else {
			imageGold.SetActive(false);
		}
		if(engine.rewardVrtulnik > 0) {
			textRewardVrtulnik.text = "+"+engine.rewardVrtulnik.ToString();
		} else {
			imageVrtulnik.SetActive(false);
		}
		#endregion

		vybranaMise = poleMisi[rnd];
	}

	void ZmenRewardPodleMisi () {
		// The chance falls by 2 per completed mission and stays in 5..100, e.g. 20 completed gives
		// 60. Random.Range(0,100) returns 0..99, so draws of 60 and up (40 percent) cancel the
		// extra reward.
		int sance = 100 - EncryptedPlayerPrefs.GetInt("pocetSplnenychMisi") * 2;
		sance = Mathf.Clamp(sance,5,100);
		if(UnityEngine.Random.Range(0,100) >= sance) {
			missionManager.extraReward = false;
			print ("Rusim extra reward. Sance na zobrazeni " + sance.ToString());
		} else {
			missionManager.extraReward = true;
			print("Extra reward zustava. Sance na zobrazeni " + sance.ToString());
		}
	}
	
	public void PustMisi () {
		if(Application.loadedLevelName == "Level") {
			IngameUI ingameUI = GameObject.FindWithTag("Player").GetComponent<IngameUI>();
			ingameUI.misePanel.SetActive(false);
			ingameUI.miseNovaPanel.SetActive(false);
			ingameUI.loadingPanel.SetActive(true);

			missionManager.miseAktualni = vybranaMise;
			Application.LoadLevel(Application.loadedLevel);
		}
		else {
			// Outside Level, the stored zivoty1 must be at least minimumZivotu (20); otherwise
			// only a dialog is shown.
			if(EncryptedPlayerPrefs.GetFloat("zivoty1") < minimumZivotu) {
				FindObjectOfType<GUIDialog>().ZobrazDialog("YOU NEED AT LEAST <color=red>" + minimumZivotu + "</color> LIFE");
				return;
			}
			Menu menu = Camera.main.GetComponent<Menu>();
			menu.misePanel.SetActive(false);
			menu.loadingPanel.SetActive(true);

			missionManager.miseAktualni = vybranaMise;
			Application.LoadLevel("Level");
		}
	}
}
