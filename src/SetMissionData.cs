/*
 * Drives a mission-details panel in a Unity UI. On enable it clones the reference rows into three
 * team objects and sets labels from the "lisanid" preference. It then loads that language's
 * mission list from an XML resource into three parallel arrays. Next it reads the current mission
 * index, derives a slot, positions the group strip and attaches team components for that slot.
 * Last, it checks achievement thresholds. Update uses the shared status field to decide whether
 * Escape or Backspace closes the info view or leaves the panel, and play is split into a press
 * that saves the chosen mission to preferences and a release that starts it.
 */
using UnityEngine;
using System.Xml;
using UnityEngine.UI;

public class SetMissionData : MonoBehaviour {

	/// <summary>
	/// Strip of mission groups; SetFocusableId sets its anchored x from the slot, and y is always
	/// 0.
	/// </summary>
	public RectTransform groups;
	/// <summary>
	/// Target of the XnlockAchievement message sent by iAchievements.
	/// </summary>
	public Transform icntrllr;
	/// <summary>
	/// Templates cloned on each enable. teams has room for three, and later methods address clones
	/// 0, 1 and 2 directly, so three templates are expected.
	/// </summary>
	public RectTransform[] refs;
	private RectTransform[] teams;
	/// <summary>
	/// tags[0] is the title and tags[1] the description; the parent of tags[0] must hold the
	/// children "mimge/imge" and "play/imge/play", which are looked up by name.
	/// </summary>
	public Text[] tags;

	private void OnEnable()
	{	
		// A new array on every enable; ClearTeams destroys the previous clones when the panel is
		// left normally.
		teams = new RectTransform[3];
		for (int i=0;i<refs.Length;i++)
		{
			RectTransform nwObject = Instantiate(refs[i]);
			// Setting parent this way keeps the world transform, so the layout position and a unit
			// scale are then set explicitly to match the template.
			nwObject.parent = refs[i].parent;
			nwObject.anchoredPosition3D = refs[i].anchoredPosition3D;
			nwObject.localScale = new Vector3(1.0f,1.0f,1.0f);
			teams[i] = nwObject;
		}
		// SetLisan must run first: it loads the missions and, through SetFocId, sets currentId,
		// which iAchievements reads.
		SetLisan ();
		iAchievements ();
	}
	/// <summary>
	/// Reads the achievement stage from "achvmnts" and sends XnlockAchievement once the current
	/// mission index passes that stage's threshold (0, 10, 24, 36 or 52 for stages 0 to 4). For
	/// example, stage 2 with currentId 30 sends it because 30 &gt; 24; stages outside 0–4 send
	/// nothing.
	/// </summary>
	private void iAchievements()
	{
		int ach = PlayerPrefs.GetInt ("achvmnts");
		switch (ach) {
		case 0:
			if(currentId>0){
				icntrllr.SendMessage ("XnlockAchievement");
			}

			break;
		case 1:
			if(currentId>10){
				icntrllr.SendMessage ("XnlockAchievement");
			}
			break;
		case 2:
			if(currentId>24){
				icntrllr.SendMessage ("XnlockAchievement");
			}
			break;
		case 3:
			if(currentId>36){
				icntrllr.SendMessage ("XnlockAchievement");
			}
			break;
		case 4:
			if(currentId>52){
				icntrllr.SendMessage ("XnlockAchievement");
			}
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// Leaves the panel. When "whstty" is 2, it loads scene 0 asynchronously and resets the flag to
	/// 0. Otherwise it destroys the three clones so the next OnEnable starts from fresh copies,
	/// then tells the root object to return home.
	/// </summary>
	public void ClearTeams()
	{
		int opens = PlayerPrefs.GetInt ("whstty");
		if (opens == 2) {
			Application.LoadLevelAsync (0);
			PlayerPrefs.SetInt ("whstty", 0);
		} else {
			Destroy(teams[0].gameObject);
			Destroy(teams[1].gameObject);
			Destroy(teams[2].gameObject);
			this.transform.root.SendMessage ("BCHomeOfMMode");
		}
	}
	/// <summary>
	/// Loads the mission list for a language id from the resource "mmode/missions" plus the id (for
	/// example id 0 gives "mmode/missions0"). Each child of the root scene0 element fills one entry
	/// of mods, limits and types from its first three child nodes.
	/// </summary>
	private void BCGetMissions(int lid)
	{
		TextAsset mydata = (TextAsset)Resources.Load("mmode/missions"+lid, typeof(TextAsset));
		XmlDocument xmlDoc = new XmlDocument();
		// The TextAsset must exist at that path; nothing here checks the result of Resources.Load.
		xmlDoc.LoadXml (mydata.text);
		XmlNodeList nodes = xmlDoc.SelectNodes ("/scene0");
		int count = 0;
		// First pass only counts children, so the three arrays can be sized before filling.
		foreach (XmlNode child in nodes[0]) 
		{
			count++;
		}
		mods = new string[count];
		limits = new int[mods.Length];
		types = new int[mods.Length];
		count = 0;
		foreach (XmlNode child in nodes[0]) 
		{
			// A child without text and two integers in its first three nodes throws and is
			// skipped. count does not advance, so later entries move up and the tail of each array
			// keeps its default (null or 0).
			try
			{
				mods[count] = child.ChildNodes[0].InnerText;
				limits[count] = int.Parse(child.ChildNodes[1].InnerText);
				types[count] = int.Parse(child.ChildNodes[2].InnerText);
				count++;
			}
			catch(System.Exception)
			{
			}
		}
		// Runs only after the arrays are filled, because the focus step indexes types with
		// currentId.
		SetFocId ();
	}

	/// <summary>
	/// Opens the info view: plays the "infodef" state and locks the scroller while status is 1, so
	/// Update and CloseInfoUp know the view is open.
	/// </summary>
	public void ShowMissionInfo()
	{
		GetComponent<Animator> ().Play ("infodef");
		transform.Find ("scroller").GetComponent<ScrollRect> ().enabled = false;
		status = 1;
		whosh.Play ();
	}
	public Text bactxt;
	/// <summary>
	/// Back keys act on status: with the info view open (1) they close it; in any other state they
	/// leave the panel through ClearTeams.
	/// </summary>
	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape) || Input.GetKeyDown (KeyCode.Backspace)) {
			switch (status) {
			case 1:
				{
					status = 0;
					CloseInfo ();
					break;
				}
			default:
				{
					ClearTeams ();
					break;
				}
			}
		}
	}
	/// <summary>
	/// Fills the info view for currentId. For type 0 missions, the limit is multiplied by a factor
	/// read from the selected character's stored record. The scaled value is written back into
	/// limits, which is what PressedPlayDown later saves.
	/// </summary>
	public void SetParameters()
	{
		if (types [currentId] == 0) {
			int curcarid = PlayerPrefs.GetInt ("curcarId");
			string carda = PlayerPrefs.GetString ("character" + curcarid);
			// The factor is the third semicolon-separated field of the "character" plus id
			// preference string, parsed by BCXFactorParse.
			int factor = BCXFactorParse (carda, 8);
			limits [currentId] = factor * limits [currentId];
		}
		// Title is the localized prefix plus the one-based mission number; for example currentId 4
		// in the default language shows "MISSION 5".
		tags [0].text =infotag[0]+(currentId + 1);
		tags [1].text = mods [currentId];
		// The mission image is loaded from "misimage/" plus the type number, so each type value
		// needs a matching Sprite resource.
		tags [0].transform.parent.Find("mimge").Find ("imge").
		gameObject.GetComponent<Image> ().sprite = (Sprite)
			(Resources.Load ("misimage/"+types[currentId], typeof(Sprite)));
	}
	/// <summary>
	/// Builds the description text for a type 0 mission from its limit, formatted with
	/// BCTextOfNumber. Language id 1 gets one phrasing, and every other id gets the default one.
	/// </summary>
	private void SetType0Desc()
	{
		int lisanid = PlayerPrefs.GetInt ("lisanid");
		switch (lisanid) {
		case 1:
			{
				mods [currentId] = BCTextOfNumber (limits [currentId])+" Skor Yap";
				break;
			}
		default:
			{
				mods [currentId] ="Run "+ BCTextOfNumber(limits[currentId])+" Mills";
				break;
			}
		}
	}
	/// <summary>
	/// Formats a number with comma thousands separators, padding inner groups to three digits. For
	/// example, 5007 gives "5,007" and 1234567 gives "1,234,567"; values below 1000, including
	/// negatives, are printed unchanged.
	/// </summary>
	private string BCTextOfNumber(int cnt)
	{
		string text = string.Empty;
		if (cnt < 1000) {
			text = string.Empty+ cnt;
		} else
		if(cnt<1000000)
		{
			// The low three digits are padded with zeros; for example 5007 % 1000 = 7 becomes
			// "007".
			int count = cnt % 1000;
			text =string.Empty +count;
			if (count < 10) {
				text = "00" + count;
			} else if (count < 100) {
				text = "0" + count;
			}
			count = (cnt / 1000);
			text = count + "," + text;
		}
		else
		if(cnt>=1000000)
		{
			// Millions follow the same steps one group further: 1234567 gives "567", then 1234 %
			// 1000 = 234 is prefixed, and 1234 / 1000 = 1 leads.
			int count = cnt % 1000;
			text =string.Empty +count;
			if (count < 10) {
				text = "00" + count;
			} else if (count < 100) {
				text = "0" + count;
			}
			count = (cnt / 1000);
			int cnt2 = count%1000;
			if (cnt2 < 10) {
				text = "00" + cnt2+","+text;
			} else if (cnt2 < 100) {
				text = "0" + cnt2+","+text;
			} else {
				text = cnt2+","+text;
			}
			count/=1000;
			text = count+","+text;
		}
		return text;
	}
	/// <summary>
	/// Splits data on ';' into at most length fields and returns the third field as an integer.
	/// Text after the last ';' is not stored. The string needs at least three ';'-terminated
	/// fields, and the third must be numeric, or parsing throws. For example "a;b;3;" returns 3.
	/// </summary>
	private int BCXFactorParse(string data,int length)
	{
		string[] stringArray =new string[length];
		int counter = 0;
		string opers = string.Empty;
		for(int i = 0 ;i < data.Length;i++)
		{
			if (!data.Substring (i, 1).Equals (";")) {
				opers += data.Substring (i, 1);
			} else {
				// Each ';' closes a field; more than length separators would step past the array.
				stringArray[counter] = opers;
				opers = string.Empty;
				counter++;
			}
		}
		return int.Parse (stringArray [2]);
	}
	/// <summary>
	/// Saves the chosen mission as "text;limit;type;" under "curmission" (for example "X;500;0;").
	/// This runs on press so the value is stored before PressedPlayUp starts the mission.
	/// </summary>
	public void PressedPlayDown()
	{
		string curmission = this.mods [currentId]+";"+this.limits[currentId]+ ";" +this.types [currentId]+";";
		PlayerPrefs.SetString ("curmission", curmission);
	}
	/// <summary>
	/// Asks the root object to start the mission recorded by PressedPlayDown.
	/// </summary>
	public void PressedPlayUp()
	{
		this.transform.root.SendMessage ("PlayMissionMode");
	}
	/// <summary>
	/// Only starts the closing animation; the state is restored in CloseInfoUp.
	/// </summary>
	public void CloseInfo()
	{
		GetComponent<Animator>().Play("goinfo");
	}
	/// <summary>
	/// Finishes closing the info view: notifies all three clones, sets status back to 0 and
	/// re-enables the scroller that ShowMissionInfo locked.
	/// </summary>
	public void CloseInfoUp()
	{
		teams [0].SendMessage ("ClosedInfo");
		teams [1].SendMessage ("ClosedInfo");
		teams [2].SendMessage ("ClosedInfo");
		status = 0;
		transform.Find ("scroller").GetComponent<ScrollRect> ().enabled = true;
	}

	/// <summary>
	/// Uses the slot stored in "currfomiss" to attach the three team components and place the group
	/// strip. Slots 0–35 add SetTeam0, SetTeam1 and SetTeam2 to clones 0, 1 and 2. Slots 36–53 swap
	/// the last two, putting SetTeam2 on clone 1 and SetTeam1 on clone 2. Any other slot adds
	/// nothing and leaves the strip in place.
	/// </summary>
	private void SetFocusableId()
	{
		int fsid = PlayerPrefs.GetInt ("currfomiss");

		switch (fsid) {
		case 0:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				// Each case differs only in this x offset, which positions the strip for that
				// slot.
				groups.anchoredPosition = new Vector2 (2784, 0);
				break;
			}
		case 1:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (2784, 0);
				break;
			}
		case 2:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (2784, 0);
				break;
			}
		case 3:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (2610, 0);
				break;
			}
		case 4:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (2464, 0);
				break;
			}
		case 5:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (2580, 0);
				break;
			}
		case 6:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (2440, 0);
				break;
			}
		case 7:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (2240, 0);
				break;
			}
		case 8:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (2000, 0);
				break;
			}
		case 9:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (2000, 0);
				break;
			}
		case 10:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (1900, 0);
				break;
			}
		case 11:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (1680, 0);
				break;
			}
		case 12:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (1600, 0);
				break;
			}
		case 13:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (1760, 0);
				break;
			}
		case 14:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (1660, 0);
				break;
			}
		case 15:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (1460, 0);
				break;
			}
		case 16:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (1280, 0);
				break;
			}
		case 17:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (1160, 0);
				break;
			}
		case 18:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (920, 0);
				break;
			}
		case 19:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (840, 0);
				break;
			}
		case 20:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (700, 0);
				break;
			}
		case 21:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (620, 0);
				break;
			}
		case 22:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (540, 0);
				break;
			}
		case 23:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (260, 0);
				break;
			}
		case 24:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (320, 0);
				break;
			}
		case 25:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (470, 0);
				break;
			}
		case 26:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (180, 0);
				break;
			}
		case 27:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (-100, 0);
				break;
			}
		case 28:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (-240, 0);
				break;
			}
		case 29:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				// A leading zero has no special meaning in a C# integer literal, so this is -32.
				groups.anchoredPosition = new Vector2 (-032, 0);
				break;
			}
		case 30:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (-420, 0);
				break;
			}
		case 31:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (-540, 0);
				break;
			}
		case 32:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (-260, 0);
				break;
			}
		case 33:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (-520, 0);
				break;
			}
		case 34:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (-740, 0);
				break;
			}
		case 35:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam1>();
				teams[2].gameObject.AddComponent<SetTeam2>();
				groups.anchoredPosition = new Vector2 (-860, 0);
				break;
			}
		case 36:
			{
				// From this slot on, clones 1 and 2 receive their components in swapped order.
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam2>();
				teams[2].gameObject.AddComponent<SetTeam1>();
				groups.anchoredPosition = new Vector2 (940, 0);
				break;
			}
		case 37:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam2>();
				teams[2].gameObject.AddComponent<SetTeam1>();
				groups.anchoredPosition = new Vector2 (940, 0);
				break;
			}
		case 38:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam2>();
				teams[2].gameObject.AddComponent<SetTeam1>();
				groups.anchoredPosition = new Vector2 (760, 0);
				break;
			}
		case 39:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam2>();
				teams[2].gameObject.AddComponent<SetTeam1>();
				groups.anchoredPosition = new Vector2 (820, 0);
				break;
			}
		case 40:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam2>();
				teams[2].gameObject.AddComponent<SetTeam1>();
				groups.anchoredPosition = new Vector2 (720, 0);
				break;
			}
		case 41:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam2>();
				teams[2].gameObject.AddComponent<SetTeam1>();
				groups.anchoredPosition = new Vector2 (530, 0);
				break;
			}
		case 42:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam2>();
				teams[2].gameObject.AddComponent<SetTeam1>();
				groups.anchoredPosition = new Vector2 (400, 0);
				break;
			}
		case 43:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam2>();
				teams[2].gameObject.AddComponent<SetTeam1>();
				groups.anchoredPosition = new Vector2 (260, 0);
				break;
			}
		case 44:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam2>();
				teams[2].gameObject.AddComponent<SetTeam1>();
				groups.anchoredPosition = new Vector2 (220, 0);
				break;
			}
		case 45:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam2>();
				teams[2].gameObject.AddComponent<SetTeam1>();
				groups.anchoredPosition = new Vector2 (160, 0);
				break;
			}
		case 46:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam2>();
				teams[2].gameObject.AddComponent<SetTeam1>();
				groups.anchoredPosition = new Vector2 (-060, 0);
				break;
			}
		case 47:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam2>();
				teams[2].gameObject.AddComponent<SetTeam1>();
				groups.anchoredPosition = new Vector2 (-310, 0);
				break;
			}
		case 48:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam2>();
				teams[2].gameObject.AddComponent<SetTeam1>();
				groups.anchoredPosition = new Vector2 (-240, 0);
				break;
			}
		case 49:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam2>();
				teams[2].gameObject.AddComponent<SetTeam1>();
				groups.anchoredPosition = new Vector2 (-060, 0);
				break;
			}
		case 50:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam2>();
				teams[2].gameObject.AddComponent<SetTeam1>();
				groups.anchoredPosition = new Vector2 (-320, 0);
				break;
			}
		case 51:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam2>();
				teams[2].gameObject.AddComponent<SetTeam1>();
				groups.anchoredPosition = new Vector2 (-540, 0);
				break;
			}
		case 52:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam2>();
				teams[2].gameObject.AddComponent<SetTeam1>();
				groups.anchoredPosition = new Vector2 (-700, 0);
				break;
			}
		case 53:
			{
				teams[0].gameObject.AddComponent<SetTeam0>();
				teams[1].gameObject.AddComponent<SetTeam2>();
				teams[2].gameObject.AddComponent<SetTeam1>();
				groups.anchoredPosition = new Vector2 (-860, 0);
				break;
			}
		default:
			break;
		}

		// Runs for every slot, including those the switch ignores.
		SetMissionTypes (fsid);
	}

	/// <summary>
	/// Reads the current mission index from "currmiss" and maps it to a slot for SetFocusableId.
	/// Indices 0–53 are their own slot. Larger indices cycle through slots 18–53: for example 60
	/// gives 60 % 36 = 24, plus 18, which is slot 42.
	/// </summary>
	private void SetFocId()
	{
		currentId = PlayerPrefs.GetInt ("currmiss");
		int slot = currentId % 54;
		if (currentId >= 54) {
			slot = currentId % 36;
			slot += 18;
		} else {
			slot = currentId % 54;
		}

		// From index 36 on, the "left" image next to the clones is switched on.
		if (currentId >= 36) {
			teams[0].parent.Find ("left").GetComponent<Image> ().enabled = true;
		}

		// The slot is passed through preferences rather than as an argument; SetFocusableId reads
		// it back.
		PlayerPrefs.SetInt ("currfomiss", slot);
		SetFocusableId ();
	}
	/// <summary>
	/// Sends the current mission's type to all three clones. The sid argument does not affect what
	/// is sent.
	/// </summary>
	private void SetMissionTypes(int sid)
	{
		teams [0].SendMessage ("SetParameters",types [currentId]);
		teams [1].SendMessage ("SetParameters",types [currentId]);
		teams [2].SendMessage ("SetParameters",types [currentId]);
	}
	/// <summary>
	/// Sets the back label, the title prefix and the play-button text for the language id in
	/// "lisanid". Any unlisted id, including 0, gets the default labels. The same raw id then
	/// selects the missions resource.
	/// </summary>
	private void SetLisan()
	{
		int lisanid= PlayerPrefs.GetInt ("lisanid");
		switch (lisanid) {
		case 5:
			{
				// Only index 0 of infotag is filled; SetParameters reads no other index.
				infotag = new string[2];
				bactxt.text="Costas";
				infotag [0] = "MISSÃO ";
				tags[0].transform.parent.Find ("play").Find ("imge").Find ("play").GetComponent<Text> ().text = "INICIAR";
				break;
			}
		case 4:
			{
				infotag = new string[2];
				bactxt.text="Espalda";
				infotag [0] = "MISIÓN ";
				tags[0].transform.parent.Find ("play").Find ("imge").Find ("play").GetComponent<Text> ().text = "COMIENZA";
				break;
			}
		case 8:
			{
				infotag = new string[2];
				bactxt.text="Geri";
				infotag [0] = "GÖREV ";
				tags[0].transform.parent.Find ("play").Find ("imge").Find ("play").GetComponent<Text> ().text = "OYNA";
				break;
			}
		case 3:
			{
				infotag = new string[2];
				bactxt.text="Indietro";
				infotag [0] = "MISSIONE ";
				tags[0].transform.parent.Find ("play").Find ("imge").Find ("play").GetComponent<Text> ().text = "COMINCIA";
				break;
			}
		case 9:
			{
				infotag = new string[2];
				bactxt.text="Pinnottu";
				infotag [0] = "MISSION ";
				tags[0].transform.parent.Find ("play").Find ("imge").Find ("play").GetComponent<Text> ().text = "THUDANGUKA";
				break;
			}
		case 6:
			{
				infotag = new string[2];
				bactxt.text="पीछे";
				infotag [0] = "मिशन ";
				tags[0].transform.parent.Find ("play").Find ("imge").Find ("play").GetComponent<Text> ().text = "प्रारंभ";
				break;
			}
		case 7:
			{
				infotag = new string[2];
				bactxt.text="Kembali";
				infotag [0] = "TUGAS ";
				tags[0].transform.parent.Find ("play").Find ("imge").Find ("play").GetComponent<Text> ().text = "BERMAIN";
				break;
			}
		case 2:
			{
				infotag = new string[2];
				bactxt.text="Arrière";
				infotag [0] = "MISSION ";
				tags[0].transform.parent.Find ("play").Find ("imge").Find ("play").GetComponent<Text> ().text = "COMMENCE";
				break;
			}
		case 10:
			{
				infotag = new string[2];
				bactxt.text="الى الخلف";
				infotag [0] = "مهمة ";
				tags[0].transform.parent.Find ("play").Find ("imge").Find ("play").GetComponent<Text> ().text = "بداية";
				break;
			}
		case 1:
			{
				infotag = new string[2];
				bactxt.text="Zurück";
				infotag [0] = "MISSION ";
				tags[0].transform.parent.Find ("play").Find ("imge").Find ("play").GetComponent<Text> ().text = "SPIELEN";
				break;
			}
		default:
			{
				infotag = new string[2];
				bactxt.text="Home";
				infotag [0] = "MISSION ";
				tags[0].transform.parent.Find ("play").Find ("imge").Find ("play").GetComponent<Text> ().text = "PLAY";
				
				break;
			}
		}
		// Loading the missions here chains on to SetFocId and SetFocusableId, so the whole setup
		// runs from this call.
		BCGetMissions (lisanid);
	}
	/// <summary>
	/// 1 while the info view is open, 0 otherwise.
	/// </summary>
	private int status;
	public AudioSource whosh;

	/// <summary>
	/// Index of the selected mission into mods, limits and types; set from preferences in SetFocId.
	/// </summary>
	private int currentId;
	/// <summary>
	/// mods, limits and types are parallel arrays, one entry per mission, filled by BCGetMissions.
	/// </summary>
	private string[] mods;
	private int[] limits;
	private int[] types;
	private int[] mtypes;

	private string[] infotag;
}
