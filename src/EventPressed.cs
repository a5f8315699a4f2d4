/*
 * Handles the events button. A press on an object tagged "1" plays its own press animation, while
 * any other press runs a connectivity check and reports a failure to the root. A release plays the
 * root's "iEvents" animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EventPressed : MonoBehaviour {

public void PressedDown() {
// The tag is compared as the string "1", not as a number.
if (gameObject.tag.Equals("1")) {
gameObject.GetComponent<Animator>().enabled = true;
gameObject.GetComponent<Animator>().Play("eventpr");
} else {
StartCoroutine(CheckConnection());
}
}

public void PressedUp() {
transform.root.GetComponent<Animator>().Play("iEvents");
}

private IEnumerator CheckConnection() {
WWW www = new WWW("http://www.google.com");
yield return www;
 
// The root is told only when the request fails. A success sends nothing.
if (www.error != null) {
transform.root.SendMessage("PressEventButNoEthernet");
}
www.Dispose();
}

}
