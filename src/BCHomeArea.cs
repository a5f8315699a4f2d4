/*
 * Runs the portrait home scene. On start it seeds first-launch PlayerPrefs, then reads saved flags
 * to pick one route: the tutorial, a direct hand-off to the manager, the mission screen, or the
 * home menu. Routes that show a character clone a prefab from fusion/players into the place of
 * defrun, moving defrun's shadow, body and smoke onto the clone before defrun is destroyed. Panel
 * switches toggle the home, mission and fusion children and record the visible one in sceneid,
 * while pose and lighting come from curcarId. Game starts go to the manager object by SendMessage,
 * after which ehead is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class BCHomeArea : MonoBehaviour {
	public Transform manager;
	public Transform mainroot;
	public Transform ehead;
	public Camera charcamera;
	public Light charlight;
	public Transform defrun;
	public Canvas maincvs;
	/// <summary>
	/// Visible panel as set by the switch methods: 0 for home, 2 for mission, 3 for fusion.
	/// </summary>
	private int sceneid;
	/// <summary>
	/// defrun's shadow child after it has been moved onto the clone; XRunStart and the tutorial
	/// enable its renderer and lift it to y 0.2.
	/// </summary>
	private Transform realshadow;
	/// <summary>
	/// The tutorial clone, kept so BCSetTuiArea can turn its surface renderer back on later.
	/// </summary>
	private Transform refrush;
	/// <summary>
	/// Static, so it is shared across instances; XRunStart places mainroot at this position.
	/// </summary>
	public static Vector3 xrunpos;
	/// <summary>
	/// Static event choice: LetsToEvent stores its argument here before starting free play, and
	/// BCHomeActive resets it to 0. Being static, it stays readable after this object is destroyed.
	/// </summary>
	public static int letstoevent;
	
	void Awake () {
		// Set in Awake so the orientation is fixed before Start builds any scene.
		Screen.orientation = ScreenOrientation.Portrait;
	}
	
	void Start () {
		// Defaults must be written before WhichStarter reads tutype and whstty; on a first launch
		// both keys are absent and read as 0.
		BCDefaultData();
		System.GC.Collect();
		WhichStarter();
	}
	
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install (tutype 0) goes to the
	/// tutorial. Otherwise whstty picks the route: 3 and 1 hand straight to the manager without
	/// building a character, 2 builds it and opens the mission panel, and any other value, 0
	/// included, shows home.
	/// </summary>
	void WhichStarter () {
		int tut = PlayerPrefs.GetInt("tutype");
		if(tut < 1){
			BCTutorialArea();
		}else{
			int wht = PlayerPrefs.GetInt("whstty");
			switch(wht){
				case 3:Destroy(ehead.gameObject);manager.SendMessage("BCJustMission");break;
				case 2:SetNextMission();break;
				case 1:Destroy(ehead.gameObject);manager.SendMessage("BCPlayJust");break;
				default:BCHomeActive();break;
			}
		}
	}
	
	/// <summary>
	/// Runs only while saved reads 0, and SaveCharParams sets saved to 1, so the defaults are
	/// written once per install. New players start with 320 gems, no tokens, half volume, and
	/// dailyfd set to today's day of year (1 to 366).
	/// </summary>
	void BCDefaultData () {
		int sav = PlayerPrefs.GetInt("saved");
		if(sav == 0){
			SetLocalLanguage();
			PlayerPrefs.SetInt("isocnt", 0);
			PlayerPrefs.SetInt("gemcnt", 320);
			PlayerPrefs.SetInt("spintoken", 0);
			PlayerPrefs.SetFloat("muvol", 0.5f);
			PlayerPrefs.SetFloat("sfxvol", 0.5f);
			PlayerPrefs.SetInt("dailyfd", DateTime.Now.DayOfYear);
			SaveCharParams();
			
		}
	}

	/// <summary>
	/// Keys character0 to character6 each hold one semicolon-separated record with a trailing
	/// separator; entry 0 is the only one whose second field is 0.
	/// </summary>
	void SaveCharParams () {
		PlayerPrefs.SetString("character0", "EAGLE HEAD;0;1;1;0;0;0;1;");
		PlayerPrefs.SetString("character1", "COBRA MAC;60000;1;0;0;0;0;0;");
		PlayerPrefs.SetString("character2", "SHADOW NINJA;125000;1;0;0;0;0;0;");
		PlayerPrefs.SetString("character3", "TURBO MAN;175000;1;0;0;0;0;0;");
		PlayerPrefs.SetString("character4", "FILINTA;200000;1;0;0;0;0;0;");
		PlayerPrefs.SetString("character5", "BLACK AGENT;230000;1;0;0;0;0;0;");
		PlayerPrefs.SetString("character6", "SPARTAN HAMMER;300000;1;0;0;0;0;0;");
		// Marks defaults as done; BCDefaultData checks this flag on every start.
		PlayerPrefs.SetInt("saved", 1);
	}
	
	/// <summary>
	/// Maps the device language to a lisanid code: German 1, French 2, Italian 3, Spanish 4,
	/// Portuguese 5, Indonesian 7, Turkish 8, Arabic 10. Any other language, English included, gets
	/// 0.
	/// </summary>
	void SetLocalLanguage () {
		if(Application.systemLanguage == SystemLanguage.German){
			PlayerPrefs.SetInt("lisanid", 1);
		}else if(Application.systemLanguage == SystemLanguage.French){
			PlayerPrefs.SetInt("lisanid", 2);
		}else if(Application.systemLanguage == SystemLanguage.Italian){
			PlayerPrefs.SetInt("lisanid", 3);
		}else if(Application.systemLanguage == SystemLanguage.Spanish){
			PlayerPrefs.SetInt("lisanid", 4);
		}else if(Application.systemLanguage == SystemLanguage.Portuguese){
			PlayerPrefs.SetInt("lisanid", 5);
		}else if(Application.systemLanguage == SystemLanguage.Indonesian){
			PlayerPrefs.SetInt("lisanid", 7);
		}else if(Application.systemLanguage == SystemLanguage.Turkish){
			PlayerPrefs.SetInt("lisanid", 8);
		}else if(Application.systemLanguage == SystemLanguage.Arabic){
			PlayerPrefs.SetInt("lisanid", 10);
		}else{
			PlayerPrefs.SetInt("lisanid", 0);
		}
	}
	
	
	/// <summary>
	/// The character must be built first so that SetSpecificParam poses the new clone under
	/// mainroot. Then the home panel and canvas come up and the manager is asked to check daily
	/// goals.
	/// </summary>
	public void BCHomeActive () {
		BCSetMainrootCha();
		SetSpecificParam();
		transform.Find("home").gameObject.SetActive(true);
		sceneid = 0;
		maincvs.gameObject.SetActive(true);
		manager.SendMessage("BCCheckDailyGoals");
		letstoevent = 0;
	}
	
	/// <summary>
	/// Coroutine: one second after it starts, turns on the flame object under home/campoint.
	/// </summary>
	IEnumerator MorEff () {
		yield return new WaitForSeconds(1f);
		transform.Find("home").Find("campoint").Find("flame").gameObject.SetActive(true);
	}
	
	/// <summary>
	/// The manager receives BCPlayFree before ehead is destroyed. Destroy takes effect at the end
	/// of the frame, and a full garbage collection is forced afterward.
	/// </summary>
	public void BCGameActive () {
		manager.SendMessage("BCPlayFree");
		Destroy(ehead.gameObject);
		System.GC.Collect();
	}
	
	/// <summary>
	/// Hides the character root and plays the canvas noshow clip while swapping home for the
	/// mission panel; the canvas GameObject must carry an Animator with that state.
	/// </summary>
	public void PressedMissionMode () {
		mainroot.gameObject.SetActive(false);
		maincvs.GetComponent<Animator>().Play("noshow");
		transform.Find("home").gameObject.SetActive(false);
		transform.Find("mission").gameObject.SetActive(true);
		sceneid = 2;
	}

	
	public void BCHomeOfMMode () {
		// An inactive canvas means this instance started on the mission screen from SetNextMission
		// and never ran BCHomeActive. The home pose and lighting, then the selected character's
		// own pose, are applied here first; otherwise only the canvas animation is replayed.
		if(!maincvs.gameObject.activeSelf){
			mainroot.localPosition = new Vector3(2078,1024,1055);
			mainroot.rotation = Quaternion.identity;
			mainroot.rotation = Quaternion.Euler(new Vector3(0,14,0));
			charcamera.enabled = false;

			charlight.transform.localPosition = new Vector3(0, 64, -64);
			charlight.transform.rotation = Quaternion.identity;
			charlight.transform.rotation = Quaternion.Euler(new Vector3(45, 60, 30));
			charlight.intensity = 0.3f;
			SetSpecificParam();
			mainroot.gameObject.SetActive(true);
			transform.Find("mission").gameObject.SetActive(false);
			transform.Find("home").gameObject.SetActive(true);
			sceneid = 0;
			maincvs.gameObject.SetActive(true);
			manager.SendMessage("BCCheckDailyGoals");
		}else{
			mainroot.gameObject.SetActive(true);
			transform.Find("home").gameObject.SetActive(true);
			transform.Find("mission").gameObject.SetActive(false);
			maincvs.GetComponent<Animator>().Play("rehome");
			sceneid = 0;
		}
	}
	
	/// <summary>
	/// Sets the light for the run view by curcarId. Ids 6, 3, 2 and 4 get their own angle and
	/// intensity, and every other id uses (30,135,0) at 0.5. Example: id 1 falls to the default, so
	/// intensity is 0.5, while id 6 shares that angle but gets 0.2.
	/// </summary>
	void BCSetLightAngle () {
		int curcarid = PlayerPrefs.GetInt("curcarId");
		switch (curcarid){
			case 6:
				charlight.transform.rotation = Quaternion.identity;
				charlight.transform.rotation = Quaternion.Euler(new Vector3(30, 135, 0));
				charlight.intensity = 0.2f;
			break;
			case 3:
				charlight.transform.rotation = Quaternion.identity;
				charlight.transform.rotation = Quaternion.Euler(new Vector3(0, 210, 0));
				charlight.intensity = 0.4f;
			break;
			case 2:
				charlight.transform.rotation = Quaternion.identity;
				charlight.transform.rotation = Quaternion.Euler(new Vector3(30, 170, 0));
				charlight.intensity = 0.25f;
			break;
			case 4:
				charlight.transform.rotation = Quaternion.identity;
				charlight.transform.rotation = Quaternion.Euler(new Vector3(30, 135, 0));
				charlight.intensity = 0.3f;
			break;
			default:
				charlight.transform.rotation = Quaternion.identity;
				charlight.transform.rotation = Quaternion.Euler(new Vector3(30, 135, 0));
				charlight.intensity = 0.5f;
			break;
		}
	}
	
	/// <summary>
	/// Opens the fusion panel and resets its players list through SetDefaultScene, which must exist
	/// on a component of the players object, or SendMessage reports a missing receiver.
	/// </summary>
	public void BCChracacters () {
		mainroot.gameObject.SetActive(false);
		transform.Find("home").gameObject.SetActive(false);
		transform.Find("fusion").gameObject.SetActive(true);
		transform.Find("fusion").Find("players").SendMessage("SetDefaultScene");
		sceneid = 3;
	}
	
	/// <summary>
	/// Returning from fusion replays rehome and re-reads curcarId for the pose; the clone built
	/// earlier keeps the same model.
	/// </summary>
	public void BCHomeOfCharacters () {
		mainroot.gameObject.SetActive(true);
		transform.Find("fusion").gameObject.SetActive(false);
		transform.Find("home").gameObject.SetActive(true);
		maincvs.GetComponent<Animator>().Play("rehome");
		sceneid = 0;
		SetSpecificParam();
	}
	
	/// <summary>
	/// Replaces defrun with a copy of the fusion/players child named after curcarId, for example
	/// "3" for id 3. The copy loses its own shadow and takes defrun's shadow, body, smoke, parent,
	/// local transform and name. Because defrun is destroyed, only one builder (this one,
	/// SetNowStart, SetNextMission or the tutorial) can run per instance.
	/// </summary>
	void BCSetMainrootCha () {
		Transform pls = transform.Find("fusion").Find("players");
		int curcarid = PlayerPrefs.GetInt("curcarId");
		// If no child matches the id text, Find returns null and the .gameObject access throws.
		Transform clone = Instantiate(pls.Find(""+curcarid).gameObject, new Vector3(0,0,0), Quaternion.identity).transform;
		Destroy(clone.Find("shadow").gameObject);
		clone.parent = defrun.parent;
		clone.localPosition = defrun.localPosition;
		clone.localRotation = defrun.localRotation;
		clone.localScale = defrun.localScale;
		// These children move off defrun before it is destroyed, so they survive the Destroy
		// below.
		realshadow = defrun.Find("shadow");
		realshadow.parent = clone;
		defrun.Find("body").parent = clone;
		defrun.Find("smoke").parent = clone;
		clone.gameObject.AddComponent<BCCharacterAnims>();
		clone.name = defrun.name;
		
		Destroy(defrun.gameObject);
		// Instantiate keeps the source's active flag, so a copy of an inactive prefab child is
		// switched on here.
		if(!clone.gameObject.activeSelf){clone.gameObject.SetActive(true);}
	}

	/// <summary>
	/// Leaves the mission panel with mainroot shown and goes straight into mission play.
	/// </summary>
	public void PlayMissionMode () {
		mainroot.gameObject.SetActive(true);
		transform.Find("mission").gameObject.SetActive(false);
		sceneid = 0;
		MissGameActive();
	}
	
	/// <summary>
	/// Same hand-off as BCGameActive, but the manager receives BCPlayMission instead.
	/// </summary>
	public void MissGameActive () {
		manager.SendMessage("BCPlayMission");
		Destroy(ehead.gameObject);
		System.GC.Collect();
	}

	/// <summary>
	/// Builds the selected character the same way as BCSetMainrootCha, with the camera off, then
	/// starts NowGoGoGo to enter the run view.
	/// </summary>
	void SetNowStart () {
		charcamera.enabled = false;
		Transform pls = transform.Find("fusion").Find("players");
		int curcarid = PlayerPrefs.GetInt("curcarId");
		Transform clone = Instantiate(pls.Find(""+curcarid).gameObject, new Vector3(0,0,0), Quaternion.identity).transform;
		Destroy(clone.Find("shadow").gameObject);
		clone.parent = defrun.parent;
		clone.localPosition = defrun.localPosition;
		clone.localRotation = defrun.localRotation;
		clone.localScale = defrun.localScale;
		realshadow = defrun.Find("shadow");
		realshadow.parent = clone;
		defrun.Find("body").parent = clone;
		defrun.Find("smoke").parent = clone;
		clone.name = defrun.name;
		Destroy(defrun.gameObject);
		if(!clone.gameObject.activeSelf){clone.gameObject.SetActive(true);}
		clone.gameObject.AddComponent<BCCharacterAnims>();
		StartCoroutine( NowGoGoGo () );
	}
	
	/// <summary>
	/// The wait spans at least one frame, so the Destroy of defrun has completed by the time
	/// XRunStart runs.
	/// </summary>
	IEnumerator NowGoGoGo () {
		System.GC.Collect();
		yield return new WaitForSeconds(0.01f);
		XRunStart();
	}

	/// <summary>
	/// Builds the selected character and opens the mission panel for whstty 2. The canvas stays
	/// inactive on this route, so BCHomeOfMMode later takes its first branch to finish home setup.
	/// </summary>
	void SetNextMission () {
		Transform pls = transform.Find("fusion").Find("players");
		int curcarid = PlayerPrefs.GetInt("curcarId");
		Transform clone = Instantiate(pls.Find(""+curcarid).gameObject, new Vector3(0,0,0), Quaternion.identity).transform;
		Destroy(clone.Find("shadow").gameObject);
		clone.parent = defrun.parent;
		clone.localPosition = defrun.localPosition;
		clone.localRotation = defrun.localRotation;
		clone.localScale = defrun.localScale;
		realshadow = defrun.Find("shadow");
		realshadow.parent = clone;
		defrun.Find("body").parent = clone;
		defrun.Find("smoke").parent = clone;
		clone.name = defrun.name;
		Destroy(defrun.gameObject);
		if(!clone.gameObject.activeSelf){clone.gameObject.SetActive(true);}
		clone.gameObject.AddComponent<BCCharacterAnims>();
		PressedMissionMode();
	}
	
//########## TUTORIAL MODE #############
	void BCTutorialArea () {
		// The tutorial always clones child "0" and ignores curcarId. The clone's surface mesh
		// stays hidden until BCSetTuiArea re-enables it, and the touch manager component is
		// removed from mainroot by name before BCTutorialMover is added.
		charcamera.enabled = false;
		manager.SendMessage("BCSetRushArea");
		Destroy(mainroot.gameObject.GetComponent("BCTouchManager"));
		Transform pls = transform.Find("fusion").Find("players");
		Transform clone = Instantiate(pls.Find("0").gameObject, new Vector3(0,0,0), Quaternion.identity).transform;
		clone.Find("surface").gameObject.GetComponent<SkinnedMeshRenderer>().enabled = false;
		Destroy(clone.Find("shadow").gameObject);
		clone.parent = defrun.parent;
		clone.localPosition = defrun.localPosition;
		clone.localRotation = defrun.localRotation;
		clone.localScale = defrun.localScale;
		realshadow = defrun.Find("shadow");
		realshadow.parent = clone;
		defrun.Find("body").parent = clone;
		defrun.Find("smoke").parent = clone;
		clone.name = defrun.name;
		refrush = clone;
		Destroy(defrun.gameObject);
		if(!clone.gameObject.activeSelf){clone.gameObject.SetActive(true);}
		clone.gameObject.AddComponent<BCCharacterAnims>();
		// Same run-view pose as XRunStart, but at fixed x 1024, y -8 instead of xrunpos.
		mainroot.localPosition = new Vector3(1024, -8, 0);
		mainroot.rotation = Quaternion.identity;
		mainroot.rotation = Quaternion.Euler(new Vector3(0,0,0));

		charlight.transform.localPosition = new Vector3(-32,55,32);
		BCSetLightAngle();
		realshadow.GetComponent<Renderer>().enabled = true;
		realshadow.localPosition = new Vector3(0,0.2f,0);
		StartCoroutine( BCSetTuiArea () );
	}
	
	/// <summary>
	/// Adds BCTutorialMover, waits at least one frame, then enables the hver/hhor/efc effect and
	/// sends BCSetAll to mainroot and BCSendTutUi to the manager. The 0.1 second wait after that
	/// ends the hidden period of the clone's surface.
	/// </summary>
	IEnumerator BCSetTuiArea () {
		System.GC.Collect();
		mainroot.gameObject.AddComponent<BCTutorialMover>();
		yield return new WaitForSeconds(0.001f);
		mainroot.Find("hver").Find("hhor").Find("efc").gameObject.SetActive(true);
		mainroot.SendMessage("BCSetAll");
		manager.SendMessage("BCSendTutUi");
		yield return new WaitForSeconds(0.1f);
		refrush.Find("surface").gameObject.GetComponent<SkinnedMeshRenderer>().enabled = true;
	}
//#### END OF TUTORIAL MODE #####
	
	void SetSpecificParam () {
		// Sets the home pose per curcarId. mainroot sits at x 2078, z 1055, with y at 1024, 1024.3
		// or 1024.4 and a small yaw; the light goes to (0,64,-64) and the camera is off. Example:
		// id 1 gives y 1024.3, yaw 8 and intensity 0.3. Id 0, or any id not listed, uses the
		// default yaw 14, the same pose BCHomeOfMMode sets first.
		int curcarid = PlayerPrefs.GetInt("curcarId");
		switch (curcarid){
			case 6:
				mainroot.localPosition = new Vector3(2078,1024.4f,1055);
				mainroot.rotation = Quaternion.identity;
				mainroot.rotation = Quaternion.Euler(new Vector3(0,4,0));
				charcamera.enabled = false;

				charlight.transform.localPosition = new Vector3(0, 64, -64);
				charlight.transform.rotation = Quaternion.identity;
				charlight.transform.rotation = Quaternion.Euler(new Vector3(45, 60, 30));
				charlight.intensity = 0.2f;
			break;
			case 5:
				mainroot.localPosition = new Vector3(2078,1024.3f,1055);
				mainroot.rotation = Quaternion.identity;
				mainroot.rotation = Quaternion.Euler(new Vector3(0,0,0));
				charcamera.enabled = false;

				charlight.transform.localPosition = new Vector3(0, 64, -64);
				charlight.transform.rotation = Quaternion.identity;
				charlight.transform.rotation = Quaternion.Euler(new Vector3(45, 60, 30));
				charlight.intensity = 0.3f;
			break;
			case 3:
				mainroot.localPosition = new Vector3(2078,1024.4f,1055);
				mainroot.rotation = Quaternion.identity;
				mainroot.rotation = Quaternion.Euler(new Vector3(0,4,0));
				charcamera.enabled = false;

				charlight.transform.localPosition = new Vector3(0, 64, -64);
				charlight.transform.rotation = Quaternion.identity;
				charlight.transform.rotation = Quaternion.Euler(new Vector3(45, 164, 30));
				charlight.intensity = 0.3f;
			break;
			case 2:
				mainroot.localPosition = new Vector3(2078,1024.3f,1055);
				mainroot.rotation = Quaternion.identity;
				mainroot.rotation = Quaternion.Euler(new Vector3(0,5,0));
				charcamera.enabled = false;

				charlight.transform.localPosition = new Vector3(0, 64, -64);
				charlight.transform.rotation = Quaternion.identity;
				charlight.transform.rotation = Quaternion.Euler(new Vector3(45, 60, 30));
				charlight.intensity = 0.3f;
			break;
			case 4:
				mainroot.localPosition = new Vector3(2078,1024,1055);
				mainroot.rotation = Quaternion.identity;
				mainroot.rotation = Quaternion.Euler(new Vector3(0,0,0));
				charcamera.enabled = false;

				charlight.transform.localPosition = new Vector3(0, 64, -64);
				charlight.transform.rotation = Quaternion.identity;
				charlight.transform.rotation = Quaternion.Euler(new Vector3(45, 60, 30));
				charlight.intensity = 0.2f;
			break;
			case 1:
				mainroot.localPosition = new Vector3(2078,1024.3f,1055);
				mainroot.rotation = Quaternion.identity;
				mainroot.rotation = Quaternion.Euler(new Vector3(0,8,0));
				charcamera.enabled = false;

				charlight.transform.localPosition = new Vector3(0, 64, -64);
				charlight.transform.rotation = Quaternion.identity;
				charlight.transform.rotation = Quaternion.Euler(new Vector3(45, 60, 30));
				charlight.intensity = 0.3f;
			break;
			default:
				mainroot.localPosition = new Vector3(2078,1024,1055);
				mainroot.rotation = Quaternion.identity;
				mainroot.rotation = Quaternion.Euler(new Vector3(0,14,0));
				charcamera.enabled = false;

				charlight.transform.localPosition = new Vector3(0, 64, -64);
				charlight.transform.rotation = Quaternion.identity;
				charlight.transform.rotation = Quaternion.Euler(new Vector3(45, 60, 30));
				charlight.intensity = 0.3f;
			break;
		}
	}
	
	/// <summary>
	/// Switches to the run view: mainroot moves to xrunpos with zero rotation, the character camera
	/// turns on, light and shadow take the run setup, the home panel hides, and mainroot is sent
	/// BCSetRun. realshadow must already be set by a builder, or the Renderer lookup throws.
	/// </summary>
	public void XRunStart () {
		mainroot.localPosition = xrunpos;
		mainroot.rotation = Quaternion.identity;
		mainroot.rotation = Quaternion.Euler(new Vector3(0,0,0));
		charcamera.enabled = true;
		charlight.transform.localPosition = new Vector3(-32,55,32);
		BCSetLightAngle();
		realshadow.GetComponent<Renderer>().enabled = true;
		realshadow.localPosition = new Vector3(0,0.2f,0);
		transform.Find("home").gameObject.SetActive(false);
		mainroot.Find("hver").Find("hhor").Find("efc").gameObject.SetActive(true);
		mainroot.SendMessage("BCSetRun");
		System.GC.Collect();
	}
	
	public void EventsPressedDown () {
	}
	
	/// <summary>
	/// The event type is stored before BCGameActive runs, so it is already set when BCPlayFree
	/// reaches the manager.
	/// </summary>
	public void LetsToEvent (int etype) {
		letstoevent = etype;
		BCGameActive();
	}
}
