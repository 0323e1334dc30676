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
        EncryptedPlayerPrefs.SetFloat(encryptedPlayerPrefsHandling + "_min_" + gameObject.name.ToString(), minHodnotaHandling);
        EncryptedPlayerPrefs.SetFloat(encryptedPlayerPrefsHandling + "_max_" + gameObject.name.ToString(), maxHodnotaHandling);
        EncryptedPlayerPrefs.SetInt(encryptedPlayerPrefsHandling + "_cenaNormal_" + gameObject.name.ToString(), cenaNormalHandling);
        EncryptedPlayerPrefs.SetInt(encryptedPlayerPrefsHandling + "_cenaGold_" + gameObject.name.ToString(), cenaGoldHandling);

        EncryptedPlayerPrefs.SetFloat(encryptedPlayerPrefsZoom + "_min_" + gameObject.name.ToString(), minHodnotaZoom);
        EncryptedPlayerPrefs.SetFloat(encryptedPlayerPrefsZoom + "_max_" + gameObject.name.ToString(), maxHodnotaZoom);
        EncryptedPlayerPrefs.SetInt(encryptedPlayerPrefsZoom + "_cenaNormal_" + gameObject.name.ToString(), cenaNormalZoom);
        EncryptedPlayerPrefs.SetInt(encryptedPlayerPrefsZoom + "_cenaGold_" + gameObject.name.ToString(), cenaGoldZoom);

        EncryptedPlayerPrefs.SetFloat(encryptedPlayerPrefsFirerate + "_min_" + gameObject.name.ToString(), minHodnotaFirerate);
        EncryptedPlayerPrefs.SetFloat(encryptedPlayerPrefsFirerate + "_max_" + gameObject.name.ToString(), maxHodnotaFirerate);
        EncryptedPlayerPrefs.SetInt(encryptedPlayerPrefsFirerate + "_cenaNormal_" + gameObject.name.ToString(), cenaNormalFirerate);
        EncryptedPlayerPrefs.SetInt(encryptedPlayerPrefsFirerate + "_cenaGold_" + gameObject.name.ToString(), cenaGoldFirerate);

        EncryptedPlayerPrefs.SetFloat(encryptedPlayerPrefsClipSize + "_min_" + gameObject.name.ToString(), minHodnotaClipSize);
        EncryptedPlayerPrefs.SetFloat(encryptedPlayerPrefsClipSize + "_max_" + gameObject.name.ToString(), maxHodnotaClipSize);
        EncryptedPlayerPrefs.SetInt(encryptedPlayerPrefsClipSize + "_cenaNormal_" + gameObject.name.ToString(), cenaNormalClipSize);
        EncryptedPlayerPrefs.SetInt(encryptedPlayerPrefsClipSize + "_cenaGold_" + gameObject.name.ToString(), cenaGoldClipSize);

        EncryptedPlayerPrefs.SetFloat(encryptedPlayerPrefsReloading + "_min_" + gameObject.name.ToString(), minHodnotaReloading);
        EncryptedPlayerPrefs.SetFloat(encryptedPlayerPrefsReloading + "_max_" + gameObject.name.ToString(), maxHodnotaReloading);
        EncryptedPlayerPrefs.SetInt(encryptedPlayerPrefsReloading + "_cenaNormal_" + gameObject.name.ToString(), cenaNormalReloading);
        EncryptedPlayerPrefs.SetInt(encryptedPlayerPrefsReloading + "_cenaGold_" + gameObject.name.ToString(), cenaGoldReloading);
	}

    /// <summary>
    /// Being public, it can be called again to refresh the flag after the stored value changes;
    /// Awake also calls it.
    /// </summary>
    public void AktualizujKoupeniZbrane()
    {
        // The flag is stored as an int under the bare object name. Only the value 1 counts as
        // bought; any other stored value gives false.
        koupena = (EncryptedPlayerPrefs.GetInt(gameObject.name.ToString()) == 1) ? true : false;
    }
	
}
