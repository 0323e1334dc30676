/*
 * Main-menu controller. Awake loads the Init scene additively when no MissionManager exists, or
 * else runs PrvniSpusteni. Start shows the main panel, hides tutorial-only objects and applies the
 * saved quality. Fight routes to a tutorial level or the upgrade panel, and sensitivity and
 * quality changes are clamped before saving.
 */
using UnityEngine;
using ChartboostSDK;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
	public GameObject loadingPanel;
	public GameObject hlavniPanel;
	public GameObject upgradePanel;

	public Text textMenaNormalni;
	public Text textMenaGold;

	public GameObject misePanel;

	public GameObject zbranePanel;
	public GameObject shopSpodniLista;

	public GameObject[] skryjKdyzJeTutorial;

	/// <summary>
	/// Static, so it keeps its value across scene loads. Start reads it once and clears it after
	/// opening the upgrade panel directly.
	/// </summary>
	public static bool jdiDoUpgradu = false;

	public ShopZbran shopZbran;
	public KupZbran[] kupZbran;

	MissionManager missionManager;

	public GUINastavText textCitlivosti;
	public Text textKvality;

	void Awake ()
	{
		Time.timeScale = 1f;
		GameObject misManager = GameObject.FindWithTag("MissionManager");
		if(misManager == null) {
			Application.LoadLevelAdditive("Init");
		}
		else {
			GetComponent<PrvniSpusteni>().Proved();
		}
	}

	void Start ()
	{
		NastavMenuGUI();
		// Looked up by tag, so the MissionManager object must exist by the time Start runs.
		missionManager = GameObject.FindWithTag("MissionManager").GetComponent<MissionManager>();

		#region Aktivace Panelu
	    loadingPanel.SetActive(false);
		hlavniPanel.SetActive(true);
		upgradePanel.SetActive(false);
		misePanel.SetActive(false);

		// A tutorialIndex of -1 means no tutorial is pending. Any value from 0 up hides these
		// objects, and Fight uses it to index miseTutorialy.
		if(PlayerPrefs.GetInt("tutorialIndex") >= 0) {
			foreach(GameObject pa in skryjKdyzJeTutorial) {
				pa.SetActive(false);
			}
		}
		
		#endregion

		#region Nastaveni obrazovky
		// -1 is SleepTimeout.NeverSleep, which keeps the screen on.
		Screen.sleepTimeout = -1;
		#endregion

		if(jdiDoUpgradu) {
			hlavniPanel.SetActive(false);
			upgradePanel.SetActive(true);
			jdiDoUpgradu = false;
		}

		// A change of 0 just reapplies the saved level and its label.
		NastavKvalitu(0);
	}

	#region Buttony
	public void Fight () {
		hlavniPanel.SetActive(false);
		if(PlayerPrefs.GetInt("tutorialIndex") != -1) {
			loadingPanel.SetActive(true);
			missionManager.miseAktualni = missionManager.miseTutorialy[PlayerPrefs.GetInt("tutorialIndex")];
			Application.LoadLevel("Level");
		} else {
			upgradePanel.SetActive(true);
		}
	}
	#endregion

	public void NastavMenuGUI () {
		textMenaNormalni.text = EncryptedPlayerPrefs.GetInt("menaNormalni").ToString();
		textMenaGold.text = EncryptedPlayerPrefs.GetInt("menaGold").ToString();
	}

	public void NastaveniCitlivost (int posun) {
		int citlivost = PlayerPrefs.GetInt(textCitlivosti.playerPrefs) + posun;
		citlivost = Mathf.Clamp(citlivost,0,100);
		PlayerPrefs.SetInt(textCitlivosti.playerPrefs, citlivost);
		textCitlivosti.Nastav();
	}

	public void NastavKvalitu(int zmena) {
		int kv = PlayerPrefs.GetInt("kvalita") + zmena;
		// Levels stay in 0..2. For example, a saved 2 with +1 gives 3, which is clamped back to 2
		// (HIGH).
		kv = Mathf.Clamp(kv,0,2);

		switch(kv) {
			case 0: textKvality.text = "LOW";
				break;
			case 1: textKvality.text = "MEDIUM";
				break;
			case 2: textKvality.text = "HIGH";
				break;
		}

		QualitySettings.SetQualityLevel(kv);
		PlayerPrefs.SetInt("kvalita",kv);
	}

	public void RewardVideo () {
		Chartboost.showRewardedVideo(CBLocation.MainMenu);
	}

	/// <summary>
	/// Adds 100 to the normal currency and refreshes the labels through the Menu on the main
	/// camera.
	/// </summary>
	public void RewardZiskan () {
		EncryptedPlayerPrefs.SetInt("menaNormalni",EncryptedPlayerPrefs.GetInt("menaNormalni") + 100);
		Camera.main.GetComponent<Menu>().NastavMenuGUI();
		print("Reward ziskan");
	}
}
