/*
 * Seeds default preferences on first run: quality, sensitivity 50, 100 normal and 5 gold currency,
 * starting upgrade values, Zbran0 marked as set, and per-weapon stats. The prvniSpusteni flag is
 * written last, so later calls to Proved do nothing.
 */
using UnityEngine;
using System;

public class PrvniSpusteni : MonoBehaviour
{
  public ShopObecny zivoty1;
  public ShopObecny zivoty2;
  public ShopObecny breath;
  public ShopObecny thermal;

  public ZbranParametry[] zbranParametry;

  public void Proved()
  {
    // A missing key reads as 0, so this branch keeps running until the flag is written.
    if (PlayerPrefs.GetInt("prvniSpusteni") == 0)
    {
      PlayerPrefs.SetInt("kvalita", 1);

      EncryptedPlayerPrefs.SetString("kdyPridatDalsiZivoty", DateTime.Now.ToString());

      PlayerPrefs.SetInt("nastaveniCitlivost", 50);

      EncryptedPlayerPrefs.SetInt("menaNormalni", 100);
      EncryptedPlayerPrefs.SetInt("menaGold", 5);

      EncryptedPlayerPrefs.SetFloat("zivoty1", zivoty1.maxHodnota);
      EncryptedPlayerPrefs.SetFloat("zivoty2", zivoty2.maxHodnota);
      // breath starts at its minimum, while the other three upgrades start at their maximum.
      EncryptedPlayerPrefs.SetFloat("breath", breath.minHodnota);
      EncryptedPlayerPrefs.SetFloat("thermal", thermal.maxHodnota);

      EncryptedPlayerPrefs.SetInt("Zbran0", 1);

      // Every weapon gets stat keys suffixed with its object name; firerate and reloading start at
      // their maximums, the others at minimums.
      foreach (var zbran in zbranParametry)
      {
        EncryptedPlayerPrefs.SetFloat("handling_" + zbran.name, zbran.minHodnotaHandling);
        EncryptedPlayerPrefs.SetFloat("zoom_" + zbran.name, zbran.minHodnotaZoom);
        EncryptedPlayerPrefs.SetFloat("firerate_" + zbran.name, zbran.maxHodnotaFirerate);
        EncryptedPlayerPrefs.SetFloat("clipsize_" + zbran.name, zbran.minHodnotaClipSize);
        EncryptedPlayerPrefs.SetFloat("reloading_" + zbran.name, zbran.maxHodnotaReloading);
      }

      // The unsuffixed keys copy the first weapon's stats and are the ones Strileni, Shake and
      // Zoom read; this needs at least one entry in zbranParametry.
      EncryptedPlayerPrefs.SetFloat("handling", zbranParametry[0].minHodnotaHandling);
      EncryptedPlayerPrefs.SetFloat("zoom", zbranParametry[0].minHodnotaZoom);
      EncryptedPlayerPrefs.SetFloat("firerate", zbranParametry[0].maxHodnotaFirerate);
      EncryptedPlayerPrefs.SetFloat("clipsize", zbranParametry[0].minHodnotaClipSize);
      EncryptedPlayerPrefs.SetFloat("reloading", zbranParametry[0].maxHodnotaReloading);

      PlayerPrefs.SetInt("prvniSpusteni", 1);
    }
  }
}
