/*
 * Builds an 18-marker mission map from node positions in the "mmode/team0" XML resource.
 * SetParameters loads the mission image and a gray sprite, then BCGetMissionXyz parses each entry
 * and calls CreateChild. CreateChild clones the "n" template for the markers before and after the
 * current mission and the "f" template for the current one. ClosedInfo replays the focus animation
 * on that current marker.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

public class SetTeam0 : MonoBehaviour
{
    Sprite imge, upi;
    int[] mxs, mys, ras, rcs;
    bool inthis;

    public void SetParameters(int tip)
    {
        imge = Resources.Load("misimage/" + tip, typeof(Sprite)) as Sprite;
        upi = Resources.Load("mmode/agray", typeof(Sprite)) as Sprite;
        BCGetMissionXyz();
    }
    public void ClosedInfo()
    {
        // The "fn" marker exists only when the saved mission index was below 18, so inthis keeps
        // the lookup from returning null.
        if (inthis)
        {
            transform.Find("fn").gameObject.GetComponent<Animator>().Play("focus");
        }
    }
    void BCGetMissionXyz()
    {
        TextAsset txasset = Resources.Load("mmode/team0", typeof(TextAsset)) as TextAsset;
        XmlDocument xmld = new XmlDocument();
        xmld.LoadXml(txasset.text);
        XmlNodeList nl = xmld.SelectNodes("/scene0");
        int cnt = 0;
        XmlNode n0 = nl.Item(0);
        mxs = new int[n0.ChildNodes.Count];
        mys = new int[mxs.Length];
        ras = new int[mxs.Length];
        rcs = new int[mxs.Length];
        // Each child of scene0 needs four children, read in order as x, y, ras and rcs. An entry
        // that fails to parse is skipped without advancing cnt, so later entries move up and the
        // last slots stay zero.
        foreach (XmlNode n in n0)
        {
            try
            {
                mxs[cnt] = int.Parse(n.ChildNodes.Item(0).InnerText);
                mys[cnt] = int.Parse(n.ChildNodes.Item(1).InnerText);
                ras[cnt] = int.Parse(n.ChildNodes.Item(2).InnerText);
                rcs[cnt] = int.Parse(n.ChildNodes.Item(3).InnerText);
                cnt++;
            }
            catch (System.Exception) { }
        }
        CreateChild();
    }

    void CreateChild()
    {
        int currfomiss = PlayerPrefs.GetInt("currfomiss");
        int srt = 0, end = 0, mt = 0;
        inthis = false;
        // Example: currfomiss 5 builds markers 0 to 4 with counts, the focus marker at position 5,
        // and markers 6 to 17 with "up" shown. At 18 or more, every entry is built with counts.
        if (currfomiss < 18)
        {
            inthis = true;
            srt = currfomiss % 18;
            end = srt;
            mt = srt + 1;
        }
        else
        {
            end = mxs.Length;
            mt = mxs.Length;
        }
        RectTransform nrt = transform.Find("n") as RectTransform;
        for (int k = 0; k < end; k++)
        {
            RectTransform ch = Instantiate(nrt);
            ch.parent = this.transform;
            ch.anchoredPosition3D = new Vector3(mxs[k], mys[k], 0);
            ch.localScale = new Vector3(1f, 1f, 1f);
            ch.Find("down").GetComponent<Image>().sprite = upi;
            ch.name = "" + k;
            ch.gameObject.SetActive(true);
            ch.Find("roo").gameObject.SetActive(true);
            int[] counts = new int[2]
            {
                rcs[k],
                ras[k],
            };
            // When "whstty" is 2, the last marker built in this loop gets SetGoRoos instead of
            // SetRooCount, with the same rcs, ras pair.
            if (PlayerPrefs.GetInt("whstty") == 2 && k == end - 1)
            {
                ch.Find("roo").SendMessage("SetGoRoos", counts);
            }
            else
            {
                ch.Find("roo").SendMessage("SetRooCount", counts);
            }
        }
        if (inthis)
        {
            RectTransform frt = transform.Find("f") as RectTransform;
            RectTransform frtc = Instantiate(frt);
            frtc.parent = this.transform;
            frtc.anchoredPosition3D = new Vector3(mxs[srt], mys[srt], 0);
            frtc.localScale = new Vector3(1f, 1f, 1f);
            frtc.Find("up").Find("imge").GetComponent<Image>().sprite = imge;
            frtc.name = "fn";
            frtc.gameObject.SetActive(true);
        }
        // This loop indexes up to 17, so the XML must hold at least 18 entries.
        for (int j = mt; j < 18; j++)
        {
            RectTransform ch = Instantiate(nrt);
            ch.parent = this.transform;
            ch.anchoredPosition3D = new Vector3(mxs[j], mys[j], 0);
            ch.localScale = new Vector3(1f, 1f, 1f);
            ch.Find("up").gameObject.SetActive(true);
            ch.name = "" + j;
            ch.gameObject.SetActive(true);
        }
    }
}
