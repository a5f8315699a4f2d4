/*
 * Localizes a tip window on each enable and handles its buttons. Close stores a "tutype" value and
 * plays a closing animation on an ancestor, chosen by this object's name. Buy forwards to the
 * parent.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetWindow : MonoBehaviour {

void OnEnable() {
SetLisan();
}

public void PressedClose() {

// "spwar" stores 2 and animates the grandparent, and "fwar" stores 3 and animates the
// great-grandparent. Any other name does nothing.
if (name.Equals("spwar")) {
PlayerPrefs.SetInt("tutype", 2);
transform.parent.parent.GetComponent<Animator>().Play("spinclose");
} else if (name.Equals("fwar")) {
PlayerPrefs.SetInt("tutype", 3);
transform.parent.parent.parent.GetComponent<Animator>().Play("fusihome");
}
}

public void PressedBuy() {
transform.parent.SendMessage("ClickedWarningBuy");
}

void SetLisan() {
int sid = PlayerPrefs.GetInt("lisanid");
// Both branches write the same text, so the result does not depend on lisanid.
switch (sid) {
case 1:
transform.Find("bg/text").GetComponent<Text>().text = "Ödül makinesini çevirerek oyun içinde kullanabileceğiniz, titanium, karakter kartı, neogen, spin token gibi hediyeler kazanabilirsiniz.";
transform.Find("bg/cap").GetComponent<Text>().text = "İPUCU";
break;
default:
transform.Find("bg/text").GetComponent<Text>().text = "Ödül makinesini çevirerek oyun içinde kullanabileceğiniz, titanium, karakter kartı, neogen, spin token gibi hediyeler kazanabilirsiniz.";
transform.Find("bg/cap").GetComponent<Text>().text = "İPUCU";
break;
}
}
}
