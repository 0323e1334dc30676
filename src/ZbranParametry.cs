/*
 * Copies one weapon's upgrade limits and prices from the Inspector into encrypted settings and
 * reads whether the weapon has been bought. Every stored key ends with the GameObject's name, so
 * each weapon object writes its own set of values. Awake checks the purchase first and then
 * rewrites all twenty values, so after each load the stored limits and prices match the current
 * Inspector values.
 */
using UnityEngine;

public class ZbranParametry : MonoBehaviour {

    /// <summary>
    /// Set from the stored purchase flag, not from the Inspector; any Inspector value is replaced
    /// in Awake.
    /// </summary>
    public bool koupena;

    public int cenaGold;

    public string jmenoZbrane;

    public Sprite ikonkaZbrane;

    public float minHodnotaHandling;
    public float maxHodnotaHandling;
    public int cenaNormalHandling;
    public int cenaGoldHandling;

    public float minHodnotaZoom;
    public float maxHodnotaZoom;
    public int cenaNormalZoom;
    public int cenaGoldZoom;

    public float minHodnotaFirerate;
    public float maxHodnotaFirerate;
    public int cenaNormalFirerate;
    public int cenaGoldFirerate;

    public float minHodnotaClipSize;
    public float maxHodnotaClipSize;
    public int cenaNormalClipSize;
    public int cenaGoldClipSize;

    public float minHodnotaReloading;
    public float maxHodnotaReloading;
    public int cenaNormalReloading;
    public int cenaGoldReloading;

    /// <summary>
    /// Key prefixes for the five upgradable stats. Each is joined with a suffix and the object
    /// name, e.g. "handling" on an object named X gives keys like "handling_min_X". Changing a
    /// prefix moves the values to different keys.
    /// </summary>
    public string encryptedPlayerPrefsHandling = "handling";
    public string encryptedPlayerPrefsZoom = "zoom";
    public string encryptedPlayerPrefsFirerate = "firerate";
    public string encryptedPlayerPrefsClipSize = "clipsize";
    public string encryptedPlayerPrefsReloading = "reloading";


    void Awake () {
        AktualizujKoupeniZbrane();

        // Each stat stores four values under prefix + "_min_", "_max_", "_cenaNormal_" or
        // "_cenaGold_" + object name. Two weapon objects with the same name overwrite each other's
        // values.
        EncryptedPlayerPrefs.SetFloat(encryptedPlayerPrefsHandling + "_min_" + gameObject.name, minHodnotaHandling);
        EncryptedPlayerPrefs.SetFloat(encryptedPlayerPrefsHandling + "_max_" + gameObject.name, maxHodnotaHandling);
        EncryptedPlayerPrefs.SetInt(encryptedPlayerPrefsHandling + "_cenaNormal_" + gameObject.name, cenaNormalHandling);
        EncryptedPlayerPrefs.SetInt(encryptedPlayerPrefsHandling + "_cenaGold_" + gameObject.name, cenaGoldHandling);

        EncryptedPlayerPrefs.SetFloat(encryptedPlayerPrefsZoom + "_min_" + gameObject.name, minHodnotaZoom);
        EncryptedPlayerPrefs.SetFloat(encryptedPlayerPrefsZoom + "_max_" + gameObject.name, maxHodnotaZoom);
        EncryptedPlayerPrefs.SetInt(encryptedPlayerPrefsZoom + "_cenaNormal_" + gameObject.name, cenaNormalZoom);
        EncryptedPlayerPrefs.SetInt(encryptedPlayerPrefsZoom + "_cenaGold_" + gameObject.name, cenaGoldZoom);

        EncryptedPlayerPrefs.SetFloat(encryptedPlayerPrefsFirerate + "_min_" + gameObject.name, minHodnotaFirerate);
        EncryptedPlayerPrefs.SetFloat(encryptedPlayerPrefsFirerate + "_max_" + gameObject.name, maxHodnotaFirerate);
        EncryptedPlayerPrefs.SetInt(encryptedPlayerPrefsFirerate + "_cenaNormal_" + gameObject.name, cenaNormalFirerate);
        EncryptedPlayerPrefs.SetInt(encryptedPlayerPrefsFirerate + "_cenaGold_" + gameObject.name, cenaGoldFirerate);

        EncryptedPlayerPrefs.SetFloat(encryptedPlayerPrefsClipSize + "_min_" + gameObject.name, minHodnotaClipSize);
        EncryptedPlayerPrefs.SetFloat(encryptedPlayerPrefsClipSize + "_max_" + gameObject.name, maxHodnotaClipSize);
        EncryptedPlayerPrefs.SetInt(encryptedPlayerPrefsClipSize + "_cenaNormal_" + gameObject.name, cenaNormalClipSize);
        EncryptedPlayerPrefs.SetInt(encryptedPlayerPrefsClipSize + "_cenaGold_" + gameObject.name, cenaGoldClipSize);

        EncryptedPlayerPrefs.SetFloat(encryptedPlayerPrefsReloading + "_min_" + gameObject.name, minHodnotaReloading);
        EncryptedPlayerPrefs.SetFloat(encryptedPlayerPrefsReloading + "_max_" + gameObject.name, maxHodnotaReloading);
        EncryptedPlayerPrefs.SetInt(encryptedPlayerPrefsReloading + "_cenaNormal_" + gameObject.name, cenaNormalReloading);
        EncryptedPlayerPrefs.SetInt(encryptedPlayerPrefsReloading + "_cenaGold_" + gameObject.name, cenaGoldReloading);
	}

    /// <summary>
    /// Being public, it can be called again to refresh the flag after the stored value changes;
    /// Awake also calls it.
    /// </summary>
    public void AktualizujKoupeniZbrane()
    {
        // The flag is stored as an int under the bare object name. Only the value 1 counts as
        // bought; any other stored value gives false.
        koupena = EncryptedPlayerPrefs.GetInt(gameObject.name) == 1;
    }
	
}
