/*
 * Keeps this object one unit above the head transform every frame.
 */
using UnityEngine;

public class PoziceIkonky : MonoBehaviour
{

  public Transform hlava;
  Transform tr;

  void Start()
  {
    tr = transform;
  }

  void Update()
  {
    tr.position = hlava.position + new Vector3(0, 1, 0);
  }
}
