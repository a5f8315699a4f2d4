/*
 * Swaps this renderer's material for nosh when the screen has fewer than 1,310,720 pixels; for
 * example, 1280×720 (921,600 pixels) switches.
 */
using UnityEngine;

public class BCChangeMat : MonoBehaviour {
  public Material nosh;
  // Use this for initialization
  void Awake () {
    if (Screen.width * Screen.height < 1310720) {
      GetComponent<Renderer> ().material  = nosh;
    }
  }
}
