/*
 * Builds an 18-slot grid of cloned UI children for saved mission values of 36 and above, using
 * positions and counts read from the mmode/team2 text asset. SetParameters must run first: it
 * loads the mission and gray sprites, parses the table and clones the templates. The slot given by
 * currfomiss gets the focused "f" clone named fn, earlier slots get the gray "down" sprite and
 * counts, and later slots show "up". ClosedInfo replays focus on fn only when this grid holds the
 * current slot.
 */
using UnityEngine;
using System.Xml;

public class SetTeam2 : MonoBehaviour {
	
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
		TextAsset ta = (TextAsset)Resources.Load ("mmode/team2", typeof(TextAsset));
		XmlDocument xd = new XmlDocument ();
		// A null resolver stops external DTDs or entities in the XML from being fetched.
		xd.XmlResolver = null;
		xd.LoadXml (ta.text); //string xml
		XmlNodeList nodes = xd.SelectNodes ("/scene0");
		XmlNode scene;
		int j = 0;
		scene = nodes.Item (0);
		// Sized from the first scene0 element's children, while CreateChild always indexes slots 0
		// to 17, so fewer than 18 entries cannot fill the grid.
		mxs = new int [scene.ChildNodes.Count];
		mys = new int [mxs.Length];
		ras = new int [mxs.Length];
		rcs = new int [mxs.Length];
		
		foreach (XmlNode node in scene) {
			// Bad or short nodes are skipped without advancing j; the next valid node fills that
			// index and leftover slots stay 0.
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
		
		// Example: currfomiss 40 gives cur 4, so slots 0–3 are gray, slot 4 is focused and 5–17
		// show "up". Values of 54 and above wrap again, so 58 also gives 4. Below 36, every slot
		// shows "up".
		if(currfomiss >= 36){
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
			// Setting parent keeps world scale, so localScale is reset to 1 right after.
			ch.parent = transform;
			ch.anchoredPosition3D = new Vector3 (mxs[i], mys[i], 0f); 
			ch.localScale = new Vector3 (1f,1f,1f);
			ch.Find("down").GetComponent<UnityEngine.UI.Image>().sprite = upi;
			ch.name = string.Empty + i;
			ch.gameObject.SetActive (true);
			ch.Find("roo").gameObject.SetActive (true);
			// Counts are passed to SetRooCount as rcs then ras.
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
