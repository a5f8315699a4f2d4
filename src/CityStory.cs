/*
 * Fills the city story panel's description and button label with text in the language chosen by
 * the PlayerPrefs key "lisanid", and lets the panel tell its parent that the story is over. Awake
 * applies the language once, when the object is created. SetLisan is public, so other code can
 * call it again to reapply the text after the language changes. An unset key reads as 0, and 0 or
 * any id without a case falls through to the English default.
 */
using UnityEngine;
using UnityEngine.UI;

public class CityStory : MonoBehaviour {

public void Gone () {
// SendMessage requires a receiver by default, so Unity logs an error if nothing on the parent
// implements EndStory.
transform.parent.SendMessage("EndStory");
}

void Awake () {
// Awake runs only once for each object, so a later language change shows up only if SetLisan is
// called again.
SetLisan();
}

public void SetLisan () {
// PlayerPrefs.GetInt returns 0 for a missing key, which lands in default. For example, id 8 picks
// the Turkish case, and id 11 gets English.
switch (PlayerPrefs.GetInt("lisanid")) {
case 5://brazil
// Both paths are relative to this transform. Find returns null for a missing child, and
// GetComponent on that null throws.
transform.Find("bg/desc/txt").GetComponent<Text>().text = "SALVE SUA CIDADE!\n\n Os robôs capturaram a sua cidade.\n\n Metrô, laboratuary, centro da cidade em suas mãos.\nSalve sua cidade de robôs!\n\nConforme você progride, outros agentes irão ajudá-lo.";
// Every case writes both labels, so neither label keeps text from an earlier language.
transform.Find("bg/btn/txt").GetComponent<Text>().text = "Corre";
break;
case 4://spanish
transform.Find("bg/desc/txt").GetComponent<Text>().text = "SALVA TU CIUDAD!\n\n Los robots capturaron tu ciudad.\n\n Metro, laboratorio, centro de la ciudad en sus manos.\nSalva tu ciudad de los robots!\n\nA medida que progreses, otros agentes te ayudarán.";
transform.Find("bg/btn/txt").GetComponent<Text>().text = "Correr";
break;
case 8://turkish
transform.Find("bg/desc/txt").GetComponent<Text>().text = "ŞEHRİNİ KURTAR!\n\n Robotlar şehrini ele geçirdi.\n\n  Metro, laboratuar, şehir merkezi onların elinde.\nŞehrini robotlardan kurtar!\n\nİlerledikçe diğer ajanlar sana  yardım edecek.";
transform.Find("bg/btn/txt").GetComponent<Text>().text = "Başla";
break;
case 3://italian
transform.Find("bg/desc/txt").GetComponent<Text>().text = "SALVA LA TUA CITTÀ!\n\n I robot hanno catturato la tua città.\n\n Metropolitana, labouratuary, centro città nelle loro mani.\nSalva la tua città dai robot!\n \nMentre avanzi, altri agenti ti aiuteranno.";
transform.Find("bg/btn/txt").GetComponent<Text>().text = "Correre";
break;
case 9://malaysia
transform.Find("bg/desc/txt").GetComponent<Text>().text = "JIMAT KOTA ANDA!\n\n Robot menangkap bandar anda.\n\n Kereta bawah tanah, pusat kerja, pusat bandar di tangan mereka.\nSimpan bandar anda dari robot!\n\nSemasa anda maju, ejen lain akan membantu anda.";
transform.Find("bg/btn/txt").GetComponent<Text>().text = "Jalankan";
break;
case 6://india
transform.Find("bg/desc/txt").GetComponent<Text>().text = "अपने शहर बचाओ!\n\n रोबोटों ने आपके शहर पर कब्जा कर लिया।\n\n सबवे, लेबरच्यूरी, उनके हाथों में सिटी सेंटर।\nरोबोट से अपना शहर बचाएं!\nजैसे-जैसे आप आगे बढ़ेंगे, अन्य एजेंट आपकी मदद करेंगे।";
transform.Find("bg/btn/txt").GetComponent<Text>().text = "रन";
break;
case 7://indonesia
transform.Find("bg/desc/txt").GetComponent<Text>().text = "SIMPAN KOTA ANDA!\n\n Robot merebut kota Anda.\n\n Kereta bawah tanah, buruh, pusat kota ada di tangan mereka.\nSimpan kota Anda dari robot!\n\nKetika Anda maju, agen lain akan membantu Anda.";
transform.Find("bg/btn/txt").GetComponent<Text>().text = "Mulai";
break;
// Case 2 sets French text. It has no trailing comment, unlike the cases around it.
case 2:
transform.Find("bg/desc/txt").GetComponent<Text>().text = "SAUVEZ VOTRE VILLE!\n\n Les robots ont capturé la votre ville.\n\n Métro, laboratoire, centre ville entre leurs mains.\nSauvez votre ville des robots!\n\nÀ mesure que vous progressez, d'autres agents vous aideront.";
transform.Find("bg/btn/txt").GetComponent<Text>().text = "Courir";
break;
case 10://saudi
transform.Find("bg/desc/txt").GetComponent<Text>().text = "احفظ مدينتك!\n\n القبض على الروبوتات مدينتك\n\n مترو الانفاق ، وسط المدينة في أيديهم\nاحفظ مدينتك من الروبوتات\n\nكلما تقدمت ، سيساعدك الوكلاء الآخرون";
transform.Find("bg/btn/txt").GetComponent<Text>().text = "يركض";
break;
// Case 1 sets German text.
case 1:
transform.Find("bg/desc/txt").GetComponent<Text>().text = "Speichern Sie Ihre Stadt!\n\n Roboter eroberten Ihre Stadt.\n\n U-Bahn, Labor, Stadtzentrum in der Hand.\nRette deine Stadt vor Robotern!\n\nWährend Ihres Fortschritts helfen Ihnen andere Agenten.";
transform.Find("bg/btn/txt").GetComponent<Text>().text = "Lauf";
break;
// Covers 0 (key never set) and every id outside 1–10.
default:
transform.Find("bg/desc/txt").GetComponent<Text>().text = "SAVE YOUR CITY!\n\n Robots captured the your city.\n\n Subway, laboratuary, city center in their hands.\nSave your city from robots! \n\n As you progress, other agents will help you.";
transform.Find("bg/btn/txt").GetComponent<Text>().text = "Run";
break;
}
}
}
