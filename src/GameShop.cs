/*
 * Runs the shop screen. Its labels are localized each time the shop is enabled, and the first
 * touch after SetStart hides the goo object. The back and Escape keys either close the shop or,
 * while a warning is up, play the warning's close animation. warsid records the warning state and
 * decides whether the warning panel or the caption's close button is shown. Pack buttons remember
 * the chosen pack and ask videoAd to show an ad, and RewardedWatched later grants that pack
 * through the product scroller. Every outgoing call uses SendMessage, so each receiver must
 * implement the named method.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameShop : MonoBehaviour {

public RectTransform goo;
public Transform bgroup;
public Transform videoAd;
/// <summary>
/// -1 means the last check failed, 1 means it succeeded, and 0 means no check has finished yet.
/// </summary>
int net = 0;

//-1 => go
int gostate = 0;
/// <summary>
/// Set in Awake, so it is null until the shop has awoken, and it holds the last shop to awake.
/// </summary>
public static GameShop ginstance;

/// <summary>
/// 0 means no warning. 1 or 2 means the warning panel is showing, which changes what the back key
/// does.
/// </summary>
int warsid = 0;

//pack ids
int packId = 0;

void Awake() {
// Awake runs before OnEnable on the same object, so ginstance is set before the first SetLisan.
ginstance = this;
}

void OnEnable() {
// OnEnable runs on every activation, so a language change appears the next time the shop opens.
SetLisan();
}

/// <summary>
/// Re-arms the one-time touch check in Update.
/// </summary>
public void SetStart() {
gostate = 0;
}

void Update() {
// Only the first touch that begins while gostate is 0 hides goo. Setting gostate to -1 ignores
// later touches until SetStart is called.
if (gostate == 0) {
if (Input.touchCount > 0) {
foreach (Touch touch in Input.touches) {
if (touch.phase == TouchPhase.Began) {
goo.gameObject.SetActive(false);
gostate = -1;
}
}
}
}
// Unity reports the Android back button as Escape.
if (Input.GetKeyDown(KeyCode.Backspace) || Input.GetKeyDown(KeyCode.Escape)) {
if (warsid == 0) {
transform.parent.SendMessage("OffShop");
} else {
// warsid is left unchanged here. Only the warning's own animator is told to play "cclose".
transform.Find("warning").GetComponent<Animator>().Play("cclose");
}
}
}

public void PressedClose() {
transform.parent.SendMessage("OffShop");
}

public void SendStarterPack() {
}

public void OnDefault() {
// With the Animator disabled, the object keeps whatever values the last animation set.
gameObject.GetComponent<Animator>().enabled = false;
}

public void CloseDown() {
// Re-enables the Animator first, because OnDefault may have turned it off.
gameObject.GetComponent<Animator>().enabled = true;
gameObject.GetComponent<Animator>().Play("closed");
}

public void WantedProduct(int pid) {
StartCoroutine(CheckConnection());
if (net == -1) {
}
}

/// <summary>
/// Ids 1 and 2 show the warning and hide the caption's close button. Id 0 reverses this. Any other
/// value is stored in warsid but changes no object.
/// </summary>
void SetWarning(int id) {
warsid = id;
switch (warsid) {
case 1:
case 2:
transform.Find("caption/close").gameObject.SetActive(false);
transform.Find("warning").gameObject.SetActive(true);
break;
case 0:
transform.Find("warning").gameObject.SetActive(false);
transform.Find("caption/close").gameObject.SetActive(true);
break;
default:
break;
}
}

/// <summary>
/// Reads only the device's reachability setting and makes no request. Any state other than
/// NotReachable returns true.
/// </summary>
public bool IsInternetConnection() {
bool mCon = true;
if (Application.internetReachability == NetworkReachability.NotReachable) {
mCon = false;
}
return mCon;
}

/// <summary>
/// net keeps its old value until the request completes. For example, the first call leaves it at 0
/// until the response arrives.
/// </summary>
IEnumerator CheckConnection() {
WWW www = new WWW("http://www.google.com");
yield return www;
 
if (www.error != null) {
net = -1;
} else {
net = 1;
}
// Disposing the WWW frees the request's resources once the result has been read.
www.Dispose();
}

public void WarningClose() {
// Going through SetWarning also resets warsid to 0, so back closes the shop again.
SetWarning(0);
}

void SetScrollPosition(int id) {

}

public void AddToken() {
// The three Add and Buy methods only pass a page-opening message to bgroup.
bgroup.SendMessage("OpenTokenPage");
}

public void AddCard() {
bgroup.SendMessage("OpenCardPage");
}

public void BuyNeogen(){
bgroup.SendMessage("OpenNeoPage");
}

/// <summary>
/// Each case sets all four labels, so no label keeps a previous language. Id 0 or any id without a
/// case gets English.
/// </summary>
void SetLisan() {
switch (PlayerPrefs.GetInt("lisanid")) {
case 5://brazil
transform.Find("caption/cap").GetComponent<Text>().text = "LOJA";
transform.Find("warning/bg/text").GetComponent<Text>().text = "Você não tem TITAN BOR suficiente. \n Pode comprá-lo na loja.";
transform.Find("warning/bg/shop/text").GetComponent<Text>().text = "Comprar";
transform.Find("product/scroller/oncef/txt").GetComponent<Text>().text = "ESCOLHA SUA CARTA";
break;
case 4://spanish
transform.Find("caption/cap").GetComponent<Text>().text = "TIENDA";
transform.Find("warning/bg/text").GetComponent<Text>().text = "No tienes suficiente TITAN BOR. \n Puedes comprarlo en la tienda.";
transform.Find("warning/bg/shop/text").GetComponent<Text>().text = "Comprar";
transform.Find("product/scroller/oncef/txt").GetComponent<Text>().text = "ELİGE TU CARTA";
break;
case 8://turkish
transform.Find("caption/cap").GetComponent<Text>().text = "DÜKKAN";
transform.Find("warning/bg/text").GetComponent<Text>().text = "Yeterli TITAN BOR'a sahip değilsin! \n Mağazadan alabilirsin.";
transform.Find("warning/bg/shop/text").GetComponent<Text>().text = "Satın Al";
transform.Find("product/scroller/oncef/txt").GetComponent<Text>().text = "KARTINI SEÇ";
break;
case 3:
transform.Find("caption/cap").GetComponent<Text>().text = "NEGOZIO";
transform.Find("warning/bg/text").GetComponent<Text>().text = "Non tieni sufficiente TITAN BOR. \n Puoi comprarlo nel negozio.";
transform.Find("warning/bg/shop/text").GetComponent<Text>().text = "Negozio";
transform.Find("product/scroller/oncef/txt").GetComponent<Text>().text = "Seleziona tu scheda";
break;
case 9://malaysia
transform.Find("caption/cap").GetComponent<Text>().text = "KEDAI";
transform.Find("warning/bg/text").GetComponent<Text>().text = "Anda tidak mempunyai TITAN BOR yang mencukupi! \n Anda boleh membelinya daripada kedai.";
transform.Find("warning/bg/shop/text").GetComponent<Text>().text = "Vangikkuka";
transform.Find("product/scroller/oncef/txt").GetComponent<Text>().text = "CHOOSE YOUR CARD";
break;
case 6://india
transform.Find("caption/cap").GetComponent<Text>().text = "दुकान";
transform.Find("warning/bg/text").GetComponent<Text>().text = "आपके पास पर्याप्त TITAN BORs नहीं हैं! \n आप इन्हें स्टोर से खरीद सकते हैं.";
transform.Find("warning/bg/shop/text").GetComponent<Text>().text = "खरीदें";
transform.Find("product/scroller/oncef/txt").GetComponent<Text>().text = "CHOOSE YOUR CARD";
break;
case 7://indonesia
transform.Find("caption/cap").GetComponent<Text>().text = "TOKO";
transform.Find("warning/bg/text").GetComponent<Text>().text = "Kamu tidak memiliki cukup TITAN BOR! \n Kamu dapat membelinya di toko.";
transform.Find("warning/bg/shop/text").GetComponent<Text>().text = "Membeli";
transform.Find("product/scroller/oncef/txt").GetComponent<Text>().text = "CHOOSE YOUR CARD";
break;
case 2:
transform.Find("caption/cap").GetComponent<Text>().text = "MAGASIN";
transform.Find("warning/bg/text").GetComponent<Text>().text = "Tu n'as pas assez TITAN BOR! \n Tu peux l'acheter dans le magasin.";
transform.Find("warning/bg/shop/text").GetComponent<Text>().text = "Acheter";
transform.Find("product/scroller/oncef/txt").GetComponent<Text>().text = "Sélectionne ta carte";
break;
case 10://saudi
transform.Find("caption/cap").GetComponent<Text>().text = "متجر";
transform.Find("warning/bg/text").GetComponent<Text>().text = "!TİTAN BOR لم يكن لديك ما يكفي من \n .يمكنك شرائه في المتجر";
transform.Find("warning/bg/shop/text").GetComponent<Text>().text = "يشترى";
transform.Find("product/scroller/oncef/txt").GetComponent<Text>().text = "CHOOSE YOUR CARD";
break;
case 1:
transform.Find("caption/cap").GetComponent<Text>().text = "SHOP";
transform.Find("warning/bg/text").GetComponent<Text>().text = "Du hast nicht genügend TITAN BOR! \n Du kannst es im Store kaufen.";
transform.Find("warning/bg/shop/text").GetComponent<Text>().text = "Kaufen";
transform.Find("product/scroller/oncef/txt").GetComponent<Text>().text = "Karte wählen";
break;
default:
transform.Find("caption/cap").GetComponent<Text>().text = "SHOP";
transform.Find("warning/bg/text").GetComponent<Text>().text = "You don't have enough TITAN BOR! \n You can buy it in the store.";
transform.Find("warning/bg/shop/text").GetComponent<Text>().text = "Buy";
transform.Find("product/scroller/oncef/txt").GetComponent<Text>().text = "CHOOSE YOUR CARD";
break;
}
}

public void NoEnoughGem() {
// Id 2 uses the same layout as id 1: the warning panel is shown and the caption's close button is
// hidden.
SetWarning(2);
}

/// <summary>
/// Hides the warning by hand instead of calling SetWarning, and clears warsid so the back key
/// closes the shop again.
/// </summary>
public void ClickedWarningBuy() {
warsid = 0;
transform.Find("warning").gameObject.SetActive(false);
transform.Find("caption/close").gameObject.SetActive(true);
// Passes -1 as the argument to StoreBuPressedDown on the bugroup child.
transform.Find("bugroup").SendMessage("StoreBuPressedDown", -1);
}

public void PurchaseGem() {
// The gift ids are 1 for gem, 2 for iso and 3 for ticket. The path is looked up under the parent,
// not under this shop.
transform.parent.Find("bupper/objects").SendMessage("BuyedGift", 1);
}

public void PurchaseIso() {
transform.parent.Find("bupper/objects").SendMessage("BuyedGift", 2);
}

public void PurchaseTicket() {
transform.parent.Find("bupper/objects").SendMessage("BuyedGift", 3);
}

public void PressedPack1() {
// packId is stored before the ad is requested, so RewardedWatched knows which pack to grant. A
// later press overwrites it, so the grant goes to the last pack pressed.
packId = 1;
videoAd.SendMessage("ShowForPack");
}

public void PressedPack2() {
packId = 2;
videoAd.SendMessage("ShowForPack");
}

public void PressedPack3() {
packId = 3;
videoAd.SendMessage("ShowForPack");
}

/// <summary>
/// For example, PressedPack2 followed by RewardedWatched sends ActionPack. With packId 0, nothing
/// is sent. packId is not cleared afterwards.
/// </summary>
public void RewardedWatched() {
switch (packId) {
case 1:
transform.Find("product/scroller").SendMessage("StarterPack");
break;
case 2:
transform.Find("product/scroller").SendMessage("ActionPack");
break;
case 3:
transform.Find("product/scroller").SendMessage("GoldenPack");
break;
default:
break;
}
}

public void PurchasePack1() {
// Grants the pack straight away, with no ad step and without touching packId.
transform.Find("product/scroller").SendMessage("StarterPack");
}

public void PurchasePack2() {
transform.Find("product/scroller").SendMessage("ActionPack");
}

public void PurchasePack3() {
transform.Find("product/scroller").SendMessage("GoldenPack");
}

}
