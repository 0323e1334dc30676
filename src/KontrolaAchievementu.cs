/*
 * Reads saved progress counters from encrypted player preferences and compares each to a fixed
 * threshold. Every match marks the achievement at that index of achievmentyJmena through the
 * component on the MissionManager-tagged object. Start must run before OverovaniPocetKoupeni,
 * because both use the az that Start assigns.
 */
using UnityEngine;

public class KontrolaAchievementu : MonoBehaviour {

    private AchievmentyZasobnik az;

	// Use this for initialization
	void Start () {
        // If no object has this tag, FindWithTag returns null and this line throws, leaving az
        // unset.
        az = GameObject.FindWithTag("MissionManager").GetComponent<AchievmentyZasobnik>();
        Overovani();
        // This upload always runs. The purchase check uploads only when some AchievmentSplnen call
        // returns true.
        az.PosliAchievmentyNaServer();
	}

    /// <summary>
    /// Each threshold is tested on its own, so 250 kills marks indices 0 and 1 but not 2. Indices 5
    /// to 8 are handled only by the purchase check.
    /// </summary>
    private void Overovani()
    {
        if ( EncryptedPlayerPrefs.GetInt("pocetZabitych") >= 20 )
        {
            az.AchievmentSplnen(az.achievmentyJmena[0]);
        }

        if ( EncryptedPlayerPrefs.GetInt("pocetZabitych") >= 200 )
        {
            az.AchievmentSplnen(az.achievmentyJmena[1]);
        }

        if (EncryptedPlayerPrefs.GetInt("pocetZabitych") >= 500)
        {
            az.AchievmentSplnen(az.achievmentyJmena[2]);
        }

        if (EncryptedPlayerPrefs.GetInt("pocetZabitychHeadshotem") >= 10)
        {
            az.AchievmentSplnen(az.achievmentyJmena[3]);
        }

        if (EncryptedPlayerPrefs.GetInt("pocetZabitychHeadshotem") >= 30)
        {
            az.AchievmentSplnen(az.achievmentyJmena[4]);
        } 

        if ( EncryptedPlayerPrefs.GetInt("pocetSplnenychMisi") > 0 )
        {
            az.AchievmentSplnen(az.achievmentyJmena[9]);
        }

        if ( EncryptedPlayerPrefs.GetInt("pocetSplnenychMisi") >= 10 )
        {
            az.AchievmentSplnen(az.achievmentyJmena[10]);
        }

        if ( EncryptedPlayerPrefs.GetInt("pocetSplnenychMisi") >= 50 )
        {
            az.AchievmentSplnen(az.achievmentyJmena[11]);
        }
    }

    public void OverovaniPocetKoupeni()
    {
        bool poslatNaServer = false;

        // Health purchases from both buttons are summed. For example, 3 plus 2 reaches 5 and marks
        // index 5, while index 6 needs 20.
        if (EncryptedPlayerPrefs.GetInt("pocetKoupeni_Button Zivoty 1p") + EncryptedPlayerPrefs.GetInt("pocetKoupeni_Button Zivoty 2p") >= 5)
        {
            if ( az.AchievmentSplnen(az.achievmentyJmena[5]) ) { poslatNaServer = true; }
        }

        if (EncryptedPlayerPrefs.GetInt("pocetKoupeni_Button Zivoty 1p") + EncryptedPlayerPrefs.GetInt("pocetKoupeni_Button Zivoty 2p") >= 20)
        {
            if ( az.AchievmentSplnen(az.achievmentyJmena[6])) { poslatNaServer = true; }
        }

        if (EncryptedPlayerPrefs.GetInt("pocetKoupeni_Button Armor 1p") > 0 && EncryptedPlayerPrefs.GetInt("pocetKoupeni_Button Breath 1p") > 0 &&
            EncryptedPlayerPrefs.GetInt("pocetKoupeni_Button Armor 2p") > 0 && EncryptedPlayerPrefs.GetInt("pocetKoupeni_Button Thermal 2p") > 0 &&
            EncryptedPlayerPrefs.GetInt("pocetKoupeni_Button Support 2p") > 0)
        {
            if ( az.AchievmentSplnen(az.achievmentyJmena[7])) { poslatNaServer = true; }
        }

        if (EncryptedPlayerPrefs.GetInt("pocetKoupeni_Button Armor 1p") > 0 && EncryptedPlayerPrefs.GetInt("pocetKoupeni_Button Armor 2p") > 0)
        {
            if ( az.AchievmentSplnen(az.achievmentyJmena[8])) { poslatNaServer = true; }
        }

        // The flag keeps the upload to one call even when several achievements return true.
        if (poslatNaServer)
        {
            az.PosliAchievmentyNaServer();
        }
    }
}
