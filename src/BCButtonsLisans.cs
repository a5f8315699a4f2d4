/*
 * Relabels five menu buttons in the language picked by the stored "lisanid" preference, every time
 * the object is enabled. OnEnable calls BCLisans, which reads the preference and runs one case of
 * a switch. Each case writes a fixed string into the Text on the "text" child of the "mmode",
 * "events", "characters", "shop" and "urun" children. BCTextOfNumber turns an integer into a
 * comma-grouped string such as "12,345", and BCLisans calls it on the stored "highest" value. No
 * state is kept between calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class BCButtonsLisans : MonoBehaviour
{
    /// <summary>
    /// Runs on every activation, not only the first, so a language change made while the menu was
    /// hidden shows the next time it opens.
    /// </summary>
    void OnEnable()
    {
        BCLisans();
    }

    /// <summary>
    /// Public, so other code or a UI event can refresh the labels without re-enabling the object.
    /// </summary>
    public void BCLisans()
    {
        // PlayerPrefs.GetInt returns 0 when the key has never been saved, so a fresh install
        // formats 0 here.
        int highest = PlayerPrefs.GetInt("highest");
        string scr = BCTextOfNumber(highest);

        // An unsaved key also yields 0, which no case lists, so new players fall through to the
        // default labels.
        int lisanid = PlayerPrefs.GetInt("lisanid");

        // Each case has to set all five labels, or a label keeps whatever text an earlier call
        // wrote. transform.Find returns null for a missing child, so renaming any of the five
        // buttons or their "text" children makes the matching line throw.
        switch (lisanid)
        {
            // PT-BR
            case 5:
                transform.Find("mmode").Find("text").gameObject.GetComponent<Text>().text = "MODO MISSÃO";
                transform.Find("events").Find("text").gameObject.GetComponent<Text>().text = "EVENTOS";
                transform.Find("characters").Find("text").gameObject.GetComponent<Text>().text = "PERSONAGENS";
                transform.Find("shop").Find("text").gameObject.GetComponent<Text>().text = "LOJA";
                transform.Find("urun").Find("text").gameObject.GetComponent<Text>().text = "Toque Início";
                break;
            // ES
            case 4:
                transform.Find("mmode").Find("text").gameObject.GetComponent<Text>().text = "MODO MISIÓN";
                transform.Find("events").Find("text").gameObject.GetComponent<Text>().text = "EVENTOS";
                transform.Find("characters").Find("text").gameObject.GetComponent<Text>().text = "CARACTERES";
                transform.Find("shop").Find("text").gameObject.GetComponent<Text>().text = "TIENDA";
                transform.Find("urun").Find("text").gameObject.GetComponent<Text>().text = "Inicio Táctil";
                break;
            // TURK
            case 8:
                transform.Find("mmode").Find("text").gameObject.GetComponent<Text>().text = "GÖREVLER";
                transform.Find("events").Find("text").gameObject.GetComponent<Text>().text = "ETKİNLİKLER";
                transform.Find("characters").Find("text").gameObject.GetComponent<Text>().text = "KARAKTERLER";
                transform.Find("shop").Find("text").gameObject.GetComponent<Text>().text = "DÜKKAN";
                transform.Find("urun").Find("text").gameObject.GetComponent<Text>().text = "Başlamak için Dokun";
                break;
            // IT
            case 3:
                transform.Find("mmode").Find("text").gameObject.GetComponent<Text>().text = "MODO MISSIONE";
                transform.Find("events").Find("text").gameObject.GetComponent<Text>().text = "ATTIVITA";
                transform.Find("characters").Find("text").gameObject.GetComponent<Text>().text = "PERSONAGGI";
                transform.Find("shop").Find("text").gameObject.GetComponent<Text>().text = "NEGOZIO";
                transform.Find("urun").Find("text").gameObject.GetComponent<Text>().text = "Tocca Start";
                break;
            // MS
            case 9:
                transform.Find("mmode").Find("text").gameObject.GetComponent<Text>().text = "MOD TUGASAN";
                transform.Find("events").Find("text").gameObject.GetComponent<Text>().text = "PERISTIWA";
                transform.Find("characters").Find("text").gameObject.GetComponent<Text>().text = "CHARACTERUKAL";
                transform.Find("shop").Find("text").gameObject.GetComponent<Text>().text = "KEDAI";
                transform.Find("urun").Find("text").gameObject.GetComponent<Text>().text = "Sentuh Permulaan";
                break;
            // HNDU
            case 6:
                transform.Find("mmode").Find("text").gameObject.GetComponent<Text>().text = "मिशन मोड";
                transform.Find("events").Find("text").gameObject.GetComponent<Text>().text = "कार्यक्रम";
                transform.Find("characters").Find("text").gameObject.GetComponent<Text>().text = "कैरेक्टर";
                transform.Find("shop").Find("text").gameObject.GetComponent<Text>().text = "दुकान";
                transform.Find("urun").Find("text").gameObject.GetComponent<Text>().text = "स्पर्श प्रारंभ करें";
                break;
            // IND
            case 7:
                transform.Find("mmode").Find("text").gameObject.GetComponent<Text>().text = "MISI MODE";
                transform.Find("events").Find("text").gameObject.GetComponent<Text>().text = "KEGIATAN";
                transform.Find("characters").Find("text").gameObject.GetComponent<Text>().text = "KARAKTER";
                transform.Find("shop").Find("text").gameObject.GetComponent<Text>().text = "TOKO";
                transform.Find("urun").Find("text").gameObject.GetComponent<Text>().text = "Sentuh Mulai";
                break;
            // FR
            case 2:
                transform.Find("mmode").Find("text").gameObject.GetComponent<Text>().text = "MODE MISSION";
                transform.Find("events").Find("text").gameObject.GetComponent<Text>().text = "ACTIVITÉS";
                transform.Find("characters").Find("text").gameObject.GetComponent<Text>().text = "PERSONNAGES";
                transform.Find("shop").Find("text").gameObject.GetComponent<Text>().text = "MAGASIN";
                transform.Find("urun").Find("text").gameObject.GetComponent<Text>().text = "Touchez Démarrer";
                break;
            // AR
            case 10:
                transform.Find("mmode").Find("text").gameObject.GetComponent<Text>().text = "وضع مهمة";
                transform.Find("events").Find("text").gameObject.GetComponent<Text>().text = "أحداث";
                transform.Find("characters").Find("text").gameObject.GetComponent<Text>().text = "الشخصيات";
                transform.Find("shop").Find("text").gameObject.GetComponent<Text>().text = "متجر";
                transform.Find("urun").Find("text").gameObject.GetComponent<Text>().text = "بدء اللمس";
                break;
            // DE
            case 1:
                transform.Find("mmode").Find("text").gameObject.GetComponent<Text>().text = "MISSIONSMODUS";
                transform.Find("events").Find("text").gameObject.GetComponent<Text>().text = "AKTIVITÄTEN";
                transform.Find("characters").Find("text").gameObject.GetComponent<Text>().text = "KARAKTERE";
                transform.Find("shop").Find("text").gameObject.GetComponent<Text>().text = "SHOP";
                transform.Find("urun").Find("text").gameObject.GetComponent<Text>().text = "Berühren Sie Start";
                break;
            // EN
            default:
                // Catches 0 and every id outside 1 to 10, so an unknown stored value still gets
                // readable labels.
                transform.Find("mmode").Find("text").gameObject.GetComponent<Text>().text = "MISSION MODE";
                transform.Find("events").Find("text").gameObject.GetComponent<Text>().text = "EVENTS";
                transform.Find("characters").Find("text").gameObject.GetComponent<Text>().text = "CHARACTERS";
                transform.Find("shop").Find("text").gameObject.GetComponent<Text>().text = "SHOP";
                transform.Find("urun").Find("text").gameObject.GetComponent<Text>().text = "Touch For Start";
                break;
        }
    }

    /// <summary>
    /// Builds the digits in groups of three from the right and pads every group after the leading
    /// one with zeros, so inner groups always keep three digits. Example: 1005 leaves remainder 5,
    /// padded to "005", then 1005 / 1000 = 1 gives "1,005".
    /// </summary>
    string BCTextOfNumber(int cnt)
    {
        string x = "";
        // Values below 1000, including zero and any negative value, come back as plain digits with
        // no separator.
        if (cnt < 1000)
        {
            x += cnt;
        }
        else if (cnt < 1000000)
        {
            // Lowest three digits: for 45020 this is 20, padded below to "020", and 45 is
            // prepended to give "45,020".
            int rmndr = cnt % 1000;
            x = "" + rmndr;
            if (rmndr < 10)
                x = "00" + rmndr;
            else if (rmndr < 100)
                x = "0" + rmndr;
            rmndr = cnt / 1000;
            x = rmndr + "," + x;
        }
        else if (cnt >= 1000000)
        {
            // For 1234567 the low group is 567, then 1234 % 1000 = 234 forms the middle group and
            // 1234 / 1000 = 1 leads, giving "1,234,567".
            int rmndr1 = cnt % 1000;
            x = "" + rmndr1;
            if (rmndr1 < 10)
                x = "00" + rmndr1;
            else if (rmndr1 < 100)
                x = "0" + rmndr1;
            rmndr1 = cnt / 1000;
            int rmndr2 = rmndr1 % 1000;
            if (rmndr2 < 10)
                x = "00" + rmndr2 + "," + x;
            else if (rmndr2 < 100)
                x = "0" + rmndr2 + "," + x;
            else
                x = rmndr2 + "," + x;
            // Whatever remains after two divisions goes in front unpadded and with no further
            // comma; for int.MaxValue it is 2147, so the result reads "2147,483,647".
            rmndr1 /= 1000;
            x = rmndr1 + "," + x;
        }
        return x;
    }
}
