/*
 * Builds an 18-slot grid of cloned UI children for saved mission values 18 to 35. SetParameters
 * loads the mission sprite and a gray sprite, reads a position and two counts per slot from the
 * mmode/team1 text asset, and then clones templates there. The saved currfomiss value decides
 * which slot gets the focused "f" clone. Slots before it get the gray "down" sprite and counts,
 * and slots after it show "up". ClosedInfo depends on inthis, so it acts only after SetParameters
 * has run.
 */
using UnityEngine;
using System.Xml;

public class SetTeam1 : MonoBehaviour {

	Sprite imge;
	Sprite upi;
	int[] mxs;
	int[] mys;
	int[] ras;
	int[] rcs;
	bool inthis;

	// Use this for initialization
	public void SetParameters (int tip) {
		imge = (Sprite)Resources.Load ("misimage/"+tip,typeof(Sprite));
		upi = (Sprite)Resources.Load ("mmode/agray",typeof(Sprite));
		BCGetMissionXyz ();
	}

	public void ClosedInfo(){
		if(inthis){
			transform.Find ("fn").gameObject.GetComponent<Animator> ().Play ("focus");
		}
	}

	void BCGetMissionXyz ()
	{
		TextAsset ta = (TextAsset)Resources.Load ("mmode/team1", typeof(TextAsset));
		XmlDocument xd = new XmlDocument ();
		// With no resolver, external DTDs or entities referenced by the XML are not fetched.
		xd.XmlResolver = null;
		xd.LoadXml (ta.text); //string xml
		XmlNodeList nodes = xd.SelectNodes ("/scene0");
		XmlNode scene;
		int j = 0;
		scene = nodes.Item (0);
		// Arrays are sized by the child count of the first scene0 element, but CreateChild reads
		// indexes 0 to 17, so at least 18 entries are needed.
		mxs = new int [scene.ChildNodes.Count];
		mys = new int [mxs.Length];
		ras = new int [mxs.Length];
		rcs = new int [mxs.Length];

		foreach (XmlNode node in scene) {
			// A node whose first four children are missing or not integers is skipped; j does not
			// advance, so the next good node takes its slot and unused tail slots stay 0.
			try{
				mxs[j] = int.Parse(node.ChildNodes.Item (0).InnerText);
				mys[j] = int.Parse(node.ChildNodes.Item (1).InnerText);
				ras[j] = int.Parse(node.ChildNodes.Item (2).InnerText);
				rcs[j] = int.Parse(node.ChildNodes.Item (3).InnerText);
				j++;
			}catch(System.Exception){
			}
		}
		CreateChild ();
	}

	void CreateChild(){
		int currfomiss;
		int cur = 0;
		int afcnt = 0;
		int arcnt = 0;
		inthis = false;
		currfomiss = PlayerPrefs.GetInt ("currfomiss");

		// Example: currfomiss 22 gives cur 4, so slots 0–3 take the gray branch, slot 4 the
		// focused clone, and 5–17 the "up" branch. Outside 18–35, all 18 slots take the "up"
		// branch.
		if(currfomiss >= 18 && currfomiss < 36){
			inthis = true;
			cur = currfomiss%18;
			arcnt = cur;
			afcnt = cur + 1;
		}else{
			arcnt = 0;
			afcnt = 0;
		}

		RectTransform original = (RectTransform)transform.Find ("n");
		RectTransform ch;
		for (int i = 0; i < arcnt; i++) {
			ch = Instantiate (original);
			// Reparenting keeps world scale, so localScale is set back to 1 afterward.
			ch.parent = transform;
			ch.anchoredPosition3D = new Vector3 (mxs[i], mys[i], 0f); 
			ch.localScale = new Vector3 (1f,1f,1f);
			ch.Find("down").GetComponent<UnityEngine.UI.Image>().sprite = upi;
			ch.name = string.Empty + i;
			ch.gameObject.SetActive (true);
			ch.Find("roo").gameObject.SetActive (true);
			// SetRooCount receives rcs first, then ras.
			int[] counts = new int[2];
			counts [0] = rcs [i];
			counts [1] = ras [i];
			ch.Find("roo").SendMessage ("SetRooCount",counts);
		}

		if(inthis){
			original = (RectTransform)transform.Find ("f");
			ch = Instantiate (original);
			ch.parent = transform;
			ch.anchoredPosition3D = new Vector3 (mxs[cur], mys[cur], 0f); 
			ch.localScale = new Vector3 (1f,1f,1f);
			ch.Find("up").Find("imge").GetComponent<UnityEngine.UI.Image>().sprite = imge;
			ch.name = "fn";
			ch.gameObject.SetActive (true);
		}

		original = (RectTransform)transform.Find ("n");
		for (int i = afcnt; i < 18; i++) {
			ch = Instantiate (original);
			ch.parent = transform;
			ch.anchoredPosition3D = new Vector3 (mxs[i], mys[i], 0f); 
			ch.localScale = new Vector3 (1f,1f,1f);
			ch.Find("up").gameObject.SetActive (true);
			ch.name = string.Empty + i;
			ch.gameObject.SetActive (true);
		}
	}
}
