/*
 * Thermal vision with a timed drain and recharge. InitTermovize gathers every enemy skinned mesh
 * from RagdollPrepinac objects, with its original material and Enemy script, and reads the
 * recharge time from the stored thermal value. Switching on swaps those meshes to termovizeEnemy
 * and enables the camera's colour correction. Update switches it off after vybijeniTermovize
 * seconds, then blocks it until nabijeniTermovize seconds pass. InitTermovize sets
 * colorCorrection, which ZapniTermovizi uses.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Termovize : MonoBehaviour
{
    ColorCorrectionCurves colorCorrection;

    [HideInInspector]
    public bool termovize = false;

    public float vybijeniTermovize;
    [HideInInspector]
    public float nabijeniTermovize;

    public Material termovizeEnemy;
    public Image termovizeImage;

    float pocitadlo;

    public GUIFillAmount vyplnTermovize;

    public GameObject buttonTermovize;

    /// <summary>
    /// The three lists share indexes: entry i of each belongs to one mesh, so an Enemy script
    /// repeats once per mesh it owns.
    /// </summary>
    List<SkinnedMeshRenderer> skinnedMeshEnemy = new List<SkinnedMeshRenderer>();
    List<Material> materialEnemy = new List<Material>();
    List<Enemy> skriptEnemy = new List<Enemy>();

    [HideInInspector]
    public bool muzuTermovizi = true;

    public void InitTermovize()
    {
        skinnedMeshEnemy.Clear();
        materialEnemy.Clear();
        skriptEnemy.Clear();

        RagdollPrepinac[] ragdollPrepinac = FindObjectsOfType<RagdollPrepinac>();
        foreach (var prepinac in ragdollPrepinac)
        {
            foreach (var skinnedMesh in prepinac.cilNahrazovani)
            {
                skinnedMeshEnemy.Add(skinnedMesh);
                // Renderer.material returns the renderer's own instance, which is kept to restore
                // on switch-off.
                materialEnemy.Add(skinnedMesh.material);
                skriptEnemy.Add(prepinac.GetComponent<Enemy>());
            }
        }

        colorCorrection = Camera.main.GetComponent<ColorCorrectionCurves>();
        vyplnTermovize.casVyprazdnovani = vybijeniTermovize;
        nabijeniTermovize = EncryptedPlayerPrefs.GetFloat("thermal");
        vyplnTermovize.casVyplnovani = nabijeniTermovize;
    }

    void Update()
    {
        if (termovize)
        {
            // One counter times both drain and recharge and is reset to 0 at each limit.
            pocitadlo += Time.deltaTime;
            if (pocitadlo >= vybijeniTermovize)
            {
                muzuTermovizi = false;
                ZapniTermovizi(false);
                pocitadlo = 0;
            }
            vyplnTermovize.vyprazdnuj = true;
        }
        else if (!muzuTermovizi)
        {
            pocitadlo += Time.deltaTime;
            if (pocitadlo >= nabijeniTermovize)
            {
                muzuTermovizi = true;
                pocitadlo = 0;
            }
            vyplnTermovize.vyplnuj = true;
        }
    }

    public void ZapniTermovizi()
    {
        if (muzuTermovizi)
        {
            ZapniTermovizi(true);
        }
    }

    public void ZapniTermovizi(bool zapni)
    {
        if (zapni)
        {
            termovize = true;
            colorCorrection.enabled = true;
            int i = 0;
            foreach (var item in skinnedMeshEnemy)
            {
                // Enemies already marked zapocitan keep their normal material.
                if (!skriptEnemy[i].zapocitan)
                    item.material = termovizeEnemy;

                i++;
            }
        }
        else
        {
            termovize = false;
            colorCorrection.enabled = false;
            int i = 0;
            foreach (var item in skinnedMeshEnemy)
            {
                // Restoring sets every mesh back to its saved material, whatever its zapocitan
                // state.
                item.material = materialEnemy[i];
                i++;
            }
        }
    }
}
