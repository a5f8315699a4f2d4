/*
 * Animates a shop button while it is held down. Releasing it, or calling BCGetScene, plays the
 * root animator's "shop" state.
 */
using UnityEngine;

public class ShopPressed : MonoBehaviour {

public void PressedDown() {
gameObject.GetComponent<Animator>().enabled = true;
}

public void PressedUp() {
gameObject.GetComponent<Animator>().enabled = false;
transform.root.GetComponent<Animator>().Play("shop");
}

public void BCGetScene() {
transform.root.GetComponent<Animator>().Play("shop");
}

}
