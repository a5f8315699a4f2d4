/*
 * Forwards warning buy and close presses to the parent.
 */
using UnityEngine;

public class ShopWarnings : MonoBehaviour {

public void PressedBuy() {
transform.parent.SendMessage("ClickedWarningBuy");
}

public void PressedClose() {
transform.parent.SendMessage("WarningClose");
}

}
