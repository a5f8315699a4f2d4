/*
 * Runs one play session's screens and start area. Menu buttons pick free or mission play, and
 * XSetStartArea picks and builds the starting area. Crashes and mission completions go through a
 * short ad delay to a continue panel or a result screen. Home, replay and next buttons store a
 * "whstty" code in PlayerPrefs and then reload the scene. Most work with other objects goes
 * through SendMessage to myhome, mainroot, indoor and the canvases. gametype (1 free, 2 mission)
 * and sceneid (8 crashed, 9 completed) are the state that BCNoContinued and BCSendFValues both
 * read to choose the same result panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BCSceneManager : MonoBehaviour
{
	public RectTransform maincvs;
	public RectTransform ingacvs;

	public Transform myhome;
	public Transform finalcvs;
	public Transform mainroot;
	public Camera playcam;
	public Transform indoor;

	public Transform scndlab;
	public Transform hangar;
	public Transform gravity;
	public Transform hupper;

	private int sceneid;
	private int gametype = 0;
	private int givedgem = 0;
	/// <summary>
	/// Local position of the latest spawned area. BCEnableHupper and the nd 1 branches place their
	/// copies as offsets from it, so an area must be spawned first.
	/// </summary>
	private Vector3 hupref;
	/// <summary>
	/// Slot 0 holds the spawned area copy and the last slot holds the hupper copy. StartIndoor,
	/// StartScndLab and BCOnDown make it 2 long; the Copy variants make it 4 long, which lets the
	/// nd 1 branches fill slot 2.
	/// </summary>
	private Transform[] arefs = null;

	/// <summary>
	/// Static, so the count keeps growing across scene reloads.
	/// </summary>
	private static int videoaddcc = 0;
	private int cstime;
	/// <summary>
	/// Result numbers kept from a crash or a completion until BCSendFValues passes them on.
	/// </summary>
	private int[] values;
	private int videoWatched = 0;

	public static int stareaid = 0;

	public static float speedrate = 1f;

	void Awake()
	{
		Application.targetFrameRate = 60;

		sceneid = 0;
	}

	// Use this for initialization
	void Start ()
	{
		StartCoroutine (ShowAVideo ());
	}

	IEnumerator ShowAVideo()
	{
		yield return new WaitForSeconds (2f);

		videoaddcc++;
		// The counter is raised before the test, so this fires on the 1st, 4th, 7th and later
		// starts of that pattern.
		if (videoaddcc % 3 == 1) {
			WatchVideo ();
		}
	}

	void WatchVideo()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		// In sceneid 0, cstime counts down one per frame. On the frame it reaches zero, the scene
		// switches to 1, turns on the play camera and builds the indoor area; a cstime of zero or
		// less does nothing.
		if (sceneid == 0) {
			if (cstime > 0) {
				cstime--;
				if (cstime == 0) {
					sceneid = 1;
					playcam.gameObject.SetActive (true);
					BCCreateInDoor ();
				}
			}
		}
	}
		
	public void BCSetMissionsId()//setting mymissions
	{
		sceneid = 2;
	}

	public void BCPlayFree()//selecting button
	{
		gametype = 1;
		givedgem = 0;

		// An empty mission string marks free play, and BCReplay reads it to choose between a
		// mission retry and a free run.
		PlayerPrefs.SetString ("curmission", string.Empty);

		// Runs before the in-game canvas is set and before myhome is told to start, so the start
		// area and BCHomeArea.xrunpos are ready first.
		XSetStartArea ();
		maincvs.gameObject.SetActive (false);
		SetFreeIngCvs ();
		myhome.SendMessage ("XRunStart");
	}

	public void HNextAfterHupper()
	{
		hangar.gameObject.SetActive (true);
	}

	public void BCPlayMission()//selecting button
	{
		gametype = 2;
		givedgem = 0;
		maincvs.gameObject.SetActive (false);
		XSetStartArea ();
		BCSetIngCvs ();
		myhome.SendMessage ("XRunStart");
	}

	private void BCSetIngCvs()
	{
		string data = PlayerPrefs.GetString ("curmission"); //2;3;5;4;180;90;8;0
		// Only the first three ';'-closed fields are read. With the sample "2;3;5;4;..." curm is
		// {"2","3","5"} and cid is 5, which loads sprite "misimage/5". Ids outside 1–6 leave the
		// mission panel as it was.
		string[] curm = BCDataParse (data, 3);
		int cid = int.Parse (curm [2]);
		switch (cid) {
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
		case 6:
				this.ingacvs.Find ("ingame").Find ("mission").Find ("imge").gameObject.GetComponent<Image> ().sprite = (Sprite)
					Resources.Load ("misimage/" + cid, typeof(Sprite));
				this.ingacvs.Find ("ingame").Find ("mission").gameObject.SetActive (true);
				break;
		}
		ingacvs.GetComponent<Animator> ().Play ("ingame");
	}

	private void SetFreeIngCvs()//bottom free one is not need to be setted
	{
		// In free play the mission panel appears only when BCHomeArea.letstoevent is 1, and then
		// always with image 5.
		if (BCHomeArea.letstoevent == 1) {
			this.ingacvs.Find ("ingame").Find ("mission").Find ("imge").gameObject.GetComponent<Image> ().sprite = (Sprite)
				Resources.Load ("misimage/" + 5, typeof(Sprite));
			this.ingacvs.Find ("ingame").Find ("mission").gameObject.SetActive (true);
		}

		ingacvs.GetComponent<Animator> ().Play ("ingame");
	}

	public void BCRunnerCrashed(int[] value)
	{
		transform.SendMessage ("CdShowAd");
		// sceneid 8 marks a crash, which BCNoContinued and BCSendFValues read in mission mode.
		sceneid = 8;
		values = value;
		StartCoroutine (AdAfter ());
	}

	public IEnumerator AdAfter()
	{
		yield return new WaitForSeconds (0.32f);
		// The continue panel is offered for the first two crashes this instance counts; from the
		// third crash on, the run ends straight away.
		if (videoWatched < 2) {
			videoWatched++;
			ingacvs.GetComponent<Animator> ().Play ("continue");
		} else {
			BCNoContinued ();
		}
	}

	public void BCNoContinued()
	{
		// Any gametype other than 2 shows the score screen. Mission mode shows the fail screen for
		// sceneid 8 and the complete screen for 9; any other sceneid hides nothing and plays
		// nothing.
		switch(gametype)
		{
		default:
			ingacvs.gameObject.SetActive (false);
			playcam.enabled = false;
			finalcvs.GetComponent<Animator> ().Play ("gamescore");
			break;
		case 2:
			switch (sceneid) {
			case 8:
				ingacvs.gameObject.SetActive (false);
				playcam.enabled = false;
				finalcvs.GetComponent<Animator> ().Play ("missionfail");
				break;
			case 9:
				ingacvs.gameObject.SetActive (false);
				playcam.enabled = false;
				finalcvs.GetComponent<Animator> ().Play ("missioncom");
				break;
			}
			break;
		}
	}

	public void BCSendFValues()
	{
		// Makes the same choice as BCNoContinued, so the values reach the panel that is being
		// shown.
		switch (gametype) {
		default:
			finalcvs.Find ("GameScore").SendMessage ("BCSetValues", values);
			break;
		case 2:
			switch (sceneid) {
			case 8:
				finalcvs.Find ("MissionFailed").SendMessage ("BCSetValues", values);
				break;
			case 9:
				finalcvs.Find ("MissionCom").SendMessage ("BCSetValues", values);
				break;
			}
			break;
		}
	}

	public void BCMissCompleted(int[] pms)
	{
		values = pms;
		// Advances the saved mission index before the completion screen. A missing key reads as 0,
		// so the first completion stores 1.
		PlayerPrefs.SetInt ("currmiss", PlayerPrefs.GetInt ("currmiss") + 1);
		sceneid = 9;
		StartCoroutine (BCGoCompleted ());
	}

	public IEnumerator BCGoCompleted()
	{
		transform.SendMessage ("CdShowAd");
		yield return new WaitForSeconds (0.4f);
		ingacvs.GetComponent<Animator> ().Play ("complete");
		// sceneid is 9 here (set by BCMissCompleted), so in mission mode this plays "missioncom".
		BCNoContinued ();
	}

	public void BCHome()
	{
		// whstty codes are read after the reload: 0 home, 1 free replay, 2 next mission, 3 retry
		// mission. XSetStartArea keeps the same area for 3.
		PlayerPrefs.SetInt ("whstty", 0);
		Application.LoadLevel (Application.loadedLevel);
	}

	public void BCReplay()
	{
		string data = PlayerPrefs.GetString ("curmission"); //2;3;5;4;180;90;8;0
		// An empty "curmission" means the last run was free play, since BCPlayFree and BCPlayJust
		// clear it.
		if (!data.Equals (string.Empty)) {
			PlayerPrefs.SetInt ("whstty", 3); // try the mission again
		} else{//free
			PlayerPrefs.SetInt ("whstty", 1);
		}
		Application.LoadLevel (Application.loadedLevel);
	}

	public void BCNextOfMiss()
	{
		PlayerPrefs.SetInt ("whstty", 2);// complete the mission
		Application.LoadLevel (Application.loadedLevel);
	}
		
	private void BCCreateInDoor()
	{
		mainroot.position = new Vector3 (0f, 16f, -1280);

		indoor.gameObject.SetActive (true);
		indoor.SendMessage ("BCCreateAO");
		mainroot.SendMessage ("BCSetRun");
	}

	public void BCContinued()
	{
		// Continues cost 1, then 2, then 4 gems, with at most three per run. With 3 gems, the
		// first leaves 2, the second leaves 0 and the third is refused. When gems fall short
		// nothing changes, not even givedgem.
		if (givedgem < 3) {
			int curgem = PlayerPrefs.GetInt ("gemcnt");
			int enou = 0;
			switch (givedgem) {
			case 0:
				if (curgem >= 1) {
					curgem -= 1;
					enou = 1;
				}
				break;
			case 1:
				if (curgem >= 2) {
					curgem -= 2;
					enou = 1;
				}
				break;
			case 2:
				if (curgem >= 4) {
					curgem -= 4;
					enou = 1;
				}
				break;
			}

			if (enou == 1) {
				PlayerPrefs.SetInt ("gemcnt", curgem);
				ingacvs.GetComponent<Animator> ().Play ("ingame");
				mainroot.SendMessage ("BCGoAhead");
				// givedgem grows only on a paid continue and is reset to 0 when a play method
				// starts a run.
				givedgem++;
			}
		}
	}

	public void RewardedWatched()
	{
		// Resumes the same way as a paid continue, but charges no gems and does not add to
		// givedgem.
		ingacvs.GetComponent<Animator> ().Play ("ingame");
		mainroot.SendMessage ("BCGoAhead");
	}


	public void BCConCnt()
	{
		// Passes the number of paid continues so the panel can show the next price.
		ingacvs.Find ("continue").gameObject.SendMessage ("BCWriteGem", givedgem);
	}

	public void BCCSelect()
	{
		sceneid = 4;
	}

	public void BCHomeOfCS()
	{
		sceneid = 0;
	}

	public void BCPlayOfSelect()
	{
		mainroot.gameObject.SetActive (true);
		BCPlayFree ();
	}

	//PAUSED STUFFS
	public void BCPaused()
	{
		mainroot.SendMessage ("GamePaused");
		ingacvs.GetComponent<Animator> ().Play ("paused");
	}

	public void BCNoPaused()
	{
		mainroot.SendMessage ("GameNoPaused");
		ingacvs.GetComponent<Animator> ().Play ("ingame");
	}

	public void TakePauseData()
	{
		mainroot.SendMessage ("TakePauseData");
	}

	public void BCPausedValues(int[] values)
	{
		// The pause panel is made active before it is filled, so FillPauseScene reaches an active
		// object.
		if (!ingacvs.Find ("paused").gameObject.activeSelf) {
			ingacvs.Find ("paused").gameObject.SetActive (true);
		}
		ingacvs.Find ("paused").SendMessage ("FillPauseScene", values);
	}

	//STRING PARSING
	private string[] BCDataParse(string data, int length)//length is given because array must be sedimented, not ListArray
	{
		// The array has a fixed size. Only segments closed by a ';' are stored, and text after the
		// last ';' is dropped. Parsing stops once length segments are filled, and unfilled slots
		// stay null, as they all do for an empty string.
		string[] copied = new string[length];
		int cstart = 0;
		string shift = string.Empty;
		for (int i = 0; i < data.Length && cstart < length; i++) {
			if (!data.Substring (i, 1).Equals (";")) {
				shift += data.Substring (i, 1);
			} else {
				copied [cstart] = shift;
				shift = string.Empty;
				cstart++;
			}
		}
		return copied;
	}

	public void BCOnDown()
	{
		// "aret" flips between 2 and 3 on each call: 2 builds the indoor area with hupper offset
		// 0, and 3 builds the second lab with offset 1. Any other value builds nothing, but the
		// hangar is still switched off 8 seconds later.
		int aret = PlayerPrefs.GetInt ("aret");
		switch (aret) {
		case 2:
			arefs = new Transform[2];
			BCFirstIndoor (0);
			BCEnableHupper (0);
			aret = 3;
			PlayerPrefs.SetInt ("aret", aret);
			break;
		case 3:
			arefs = new Transform[2];
			BCFirstScndLab (0);
			BCEnableHupper (1);
			aret = 2;
			PlayerPrefs.SetInt ("aret", aret);
			break;
		}
		StartCoroutine (DisableHangar ());
	}
		
	public void BCEnableHupper(int nd)
	{
		// Instantiated with no parent, so the localPosition set below is the world position.
		Transform cpld = Instantiate (hupper, new Vector3 (0f, 0f, 0f), Quaternion.identity);
		cpld.localRotation = hupper.localRotation;
		cpld.localScale = new Vector3 (24, 24, 24);
		// The offset is taken from the last area's position: nd 0 pairs with indoor and nd 1 with
		// the second lab. The copy always goes into the last arefs slot, so arefs must already
		// exist.
		switch (nd) {
		case 0:
			Vector3 pos = hupref;
			pos.y += 121.6f;
			pos.z += 35455;
			cpld.localPosition = pos;
			cpld.gameObject.SetActive (true);
			break;
		case 1:
			pos = hupref;
			pos.y += 66f;
			pos.z += 32362;
			cpld.localPosition = pos;
			cpld.gameObject.SetActive (true);
			break;
		}
		arefs [arefs.Length - 1] = cpld;
	}

	IEnumerator DisableHangar()
	{
		yield return new WaitForSeconds (8);
		hangar.gameObject.SetActive (false);
	}

	private void BCCopyIndoor()
	{
		Transform cpld = Instantiate (indoor, new Vector3 (0f, 0f, 0f), Quaternion.identity);
		// Placed 2268 units ahead of the main camera's z, the same offset BCFirstIndoor uses for
		// nd 0.
		float cstartz = Camera.main.transform.position.z;
		cstartz += 2268;
		cpld.position = new Vector3 (1024, -1020.6f, cstartz);
		cpld.localRotation = indoor.localRotation;
		cpld.localScale = new Vector3 (1f, 1f, 1f);
		cpld.gameObject.SetActive (true);
		arefs [0] = cpld;
		hupref = cpld.localPosition;
	}

	private void BCCopyScndLab()
	{
		Transform cpld = Instantiate (scndlab, new Vector3 (0f, 0f, 0f), Quaternion.identity);
		float cstartz = Camera.main.transform.position.z;
		cstartz += 822;
		cpld.position = new Vector3 (1024, -969, cstartz);
		cpld.localRotation = scndlab.localRotation;
		cpld.localScale = new Vector3 (1f, 1f, 1f);
		cpld.gameObject.SetActive (true);
		arefs [0] = cpld;
		hupref = cpld.localPosition;
	}

	private void BCFirstIndoor(int nd)
	{
		Transform cpld = Instantiate (indoor, new Vector3 (0f, 0f, 0f), Quaternion.identity);
		// nd 0 places the copy relative to the main camera, and nd 1 chains it 26184 past the
		// previous area via hupref. Both store the new position in hupref for the next piece, and
		// slot 2 is filled only when arefs has more than two slots.
		switch (nd) {
		case 0:
			float cstartz = Camera.main.transform.position.z;
			cstartz += 2268;
			cpld.position = new Vector3 (1024, -1020.6f, cstartz);
			cpld.localRotation = indoor.localRotation;
			cpld.localScale = new Vector3 (1f, 1f, 1f);
			cpld.gameObject.SetActive (true);
			arefs [0] = cpld;
			break;
		case 1:
			Vector3 pos = hupref;
			pos.y -= 62f;
			pos.z += 26184f;
			cpld.position = pos;
			cpld.localRotation = indoor.localRotation;
			cpld.localScale = new Vector3 (1f, 1f, 1f);
			cpld.gameObject.SetActive (true);
			if (arefs.Length > 2) {
				arefs [2] = cpld;
			}
			break;
		}
		hupref = cpld.localPosition;
	}

	private void BCFirstScndLab(int nd)
	{
		Transform cpld = Instantiate (scndlab, new Vector3 (0f, 0f, 0f), Quaternion.identity);
		// Works like BCFirstIndoor, with a camera offset of 822 and a chaining offset of 24740.
		switch (nd) {
		case 0:
			float cstartz = Camera.main.transform.position.z;
			cstartz += 822;
			cpld.position = new Vector3 (1024, -969, cstartz);
			cpld.localRotation = scndlab.localRotation;
			cpld.localScale = new Vector3 (1f, 1f, 1f);
			cpld.gameObject.SetActive (true);
			arefs [0] = cpld;
			break;
		case 1:
			Vector3 pos = hupref;
			pos.y -= 10f;
			pos.z += 24740;
			cpld.localPosition = pos;
			cpld.localRotation = scndlab.localRotation;
			cpld.localScale = new Vector3 (1f, 1f, 1f);
			cpld.gameObject.SetActive (true);
			if (arefs.Length > 2) {
				arefs [2] = cpld;
			}
			break;
		}
		hupref = cpld.localPosition;
	}

	public void ClearArefs()
	{
		// All entries but the last are destroyed at once; the last slot, the hupper, is destroyed
		// after 4 seconds. Every slot must hold an object.
		for (int i = 0; i < arefs.Length - 1; i++) {
			Destroy (arefs [i].gameObject);	
		}
		Destroy (arefs [arefs.Length - 1].gameObject, 4);	
		arefs = null;
	}
		
	//TUTORIAL IS SOLVED UNDER HERE
	public void BCSendTutUi()
	{
		maincvs.gameObject.SetActive (false);
		mainroot.SendMessage ("BCTakeUi", ingacvs);
	}

	public void BCSendRmngr()
	{
		mainroot.SendMessage ("BCSetChilds", ingacvs);
	}

	public void BCPlayJust()
	{
		// Like BCPlayFree, but whstty is cleared before XSetStartArea, so a retry code no longer
		// keeps the same area. myhome also gets "SetNowStart".
		PlayerPrefs.SetInt ("whstty", 0);
		gametype = 1;
		givedgem = 0;
		PlayerPrefs.SetString ("curmission", string.Empty);
		maincvs.gameObject.SetActive (false);

		XSetStartArea ();
		SetFreeIngCvs ();
		myhome.SendMessage ("SetNowStart");
	}

	public void BCJustMission()
	{
		gametype = 2;
		givedgem = 0;
		maincvs.gameObject.SetActive (false);

		XSetStartArea ();
		BCSetIngCvs ();
		// Here whstty is cleared after XSetStartArea, so a pending retry code (3) still keeps the
		// same area.
		PlayerPrefs.SetInt ("whstty", 0);
		myhome.SendMessage ("SetNowStart");
	}

	public void ShowGravityTurorial()
	{
		ingacvs.SendMessage ("ShowGravityTurorial");
	}

	public void EndGravityTurorial()
	{
		mainroot.SendMessage ("EndGravityTurorial");	
	}

	public void GravitutyCheckLevel()
	{
		ingacvs.SendMessage ("GravitutyCheckLevel");	
	}

	public void CheckedGraZoTu()
	{
		mainroot.SendMessage ("CheckedGraZoTu");	
	}

	public void CheckedGraZoVer()
	{
		mainroot.SendMessage ("CheckedGraZoVer");	
	}

	public void GravitutyHok()
	{
		ingacvs.SendMessage ("GravitutyHok");	
	}

	public void GravitutyVok()
	{
		ingacvs.SendMessage ("GravitutyVok");	
	}

	public void BCSetRushArea()
	{
		XSetStartArea ();
	}

	/*
	 * hangar is 1 and 2
	 * indoor is 3
	 * secnd is 4
	 */
	private void XSetStartArea()
	{
		// "xicharea" stores the last area: 1–2 hangar, 3 indoor, 4 second lab. Integer
		// Random.Range excludes its upper bound, so after a hangar the next area is 3 or 4, and
		// after a lab it is 1 or 2. A missing key (0) starts at 1.
		int lastid = PlayerPrefs.GetInt ("xicharea");
		switch (lastid) {
		case 1:
		case 2:
			stareaid = Random.Range (3, 5);
			break;
		case 3:
			stareaid = Random.Range (1, 3);
			break;
		case 4:
			stareaid = Random.Range (1, 3);
			break;
		default:
			stareaid = 1;
			break;
		}
		// A retry (whstty 3) or a tutype below 1 reuses the last area. If no area was stored this
		// gives 0, which the next switch treats as a hangar.
		if (PlayerPrefs.GetInt ("whstty") == 3 || PlayerPrefs.GetInt ("tutype") < 1) {
			stareaid = lastid;// if try again, set same place. if tutorial set the same area
		}

		// Areas 3 and 4 build their area first, so arefs and hupref exist before BCEnableHupper
		// uses them.
		switch (stareaid) {
		case 1:
			hangar.gameObject.SetActive (true);
			BCHomeArea.xrunpos = new Vector3 (1024, -8, 256);
			break;
		case 2:
			hangar.gameObject.SetActive (true);
			BCHomeArea.xrunpos = new Vector3 (1024, -8, 256);
			break;
		case 3:
			StartIndoor ();
			BCEnableHupper (0);
			break;
		case 4:
			StartScndLab ();
			BCEnableHupper (1);
			break;
		default:
			hangar.gameObject.SetActive (true);
			BCHomeArea.xrunpos = new Vector3 (1024, -8, 256);
			break;
		}

		PlayerPrefs.SetInt ("xicharea", stareaid);
	}


	private void StartIndoor()
	{
		// Two slots: the area in slot 0 and the hupper in slot 1.
		arefs = new Transform[2];
		Transform cpld = Instantiate (indoor, new Vector3 (0f, 0f, 0f), Quaternion.identity);
		cpld.position = new Vector3 (1024, -1020.6f, 2268);
		cpld.localRotation = indoor.localRotation;
		cpld.localScale = new Vector3 (1f, 1f, 1f);
		cpld.gameObject.SetActive (true);
		arefs [0] = cpld;
		BCHomeArea.xrunpos = new Vector3 (1024, -980, 256);
		hupref = cpld.localPosition;
	}

	private void StartCopyIndoor()
	{
		// Four slots leave room for a chained area in slot 2 from the nd 1 branches.
		arefs = new Transform[4];
		Transform cpld = Instantiate (indoor, new Vector3 (0f, 0f, 0f), Quaternion.identity);
		cpld.position = new Vector3 (1024, -1020.6f, 2268);
		cpld.localRotation = indoor.localRotation;
		cpld.localScale = new Vector3 (1f, 1f, 1f);
		cpld.gameObject.SetActive (true);
		arefs [0] = cpld;
		BCHomeArea.xrunpos = new Vector3 (1024, -960, 256);
		hupref = cpld.localPosition;
	}

	private void StartScndLab()
	{
		arefs = new Transform[2];
		Transform cpld = Instantiate (scndlab, new Vector3 (0f, 0f, 0f), Quaternion.identity);
		cpld.position = new Vector3 (1024, -969, 822);
		cpld.localRotation = scndlab.localRotation;
		cpld.localScale = new Vector3 (1f, 1f, 1f);
		cpld.gameObject.SetActive (true);
		arefs [0] = cpld;
		BCHomeArea.xrunpos = new Vector3 (1024, -960, 320);
		hupref = cpld.localPosition;
	}

	private void StartCoScndLab()
	{
		arefs = new Transform[4];
		Transform cpld = Instantiate (scndlab, new Vector3 (0f, 0f, 0f), Quaternion.identity);
		cpld.position = new Vector3 (1024, -969, 822);
		cpld.localRotation = scndlab.localRotation;
		cpld.localScale = new Vector3 (1f, 1f, 1f);
		cpld.gameObject.SetActive (true);
		arefs [0] = cpld;
		BCHomeArea.xrunpos = new Vector3 (1024, -960, 320);
		hupref = cpld.localPosition;
	}
}
