/*
 * Sends the shop a WantedProduct message carrying a product id parsed from this object's name.
 */
using UnityEngine;

public class ShopCost : MonoBehaviour {

public RectTransform shop;

public void PressedCost() {
print("PressedCost = "+transform.name);
// int.Parse throws a FormatException unless the name is an integer.
int cid = int.Parse(transform.name);
shop.SendMessage("WantedProduct", cid);
}
}
