/*
 * Drives runs from the home menu by sending the manager's messages and then checks the prefs,
 * canvas states and area objects. It covers event and mission starts, the choice of start area,
 * and crashes with their continues and ad prompts. It also covers values forwarded to result
 * screens through Receiver, pause, and the building and clearing of areas ahead of the camera.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Run starts, crashes, continues, results, pause and area streaming.</summary>
public class RunTests : SceneTest
{
	[Fact]
	public void EventPlayStartsAFreeRunInTheOtherArea()
	{
		StartHome(("xicharea", 1));
		// LetsToEvent 1 picks area 3 or 4, and that area's object, indoor or scndlab, is expected
		// to be built and shown; no mission string is stored.
		Send("home", "LetsToEvent", 1);
		Frames(1);
		Assert.Contains(Pref("xicharea"), new[] { 3, 4 });
		Transform area = At(Pref("xicharea") == 3 ? "indoor(Clone)" : "scndlab(Clone)");
		Assert.True(area.gameObject.activeSelf);
		Assert.True(Active("hupper(Clone)"));
		Assert.False(Active("maincvs") || Active("home/home"));
		Assert.Null(At("ehead"));
		Assert.Equal("ingame", State("ingacvs"));
		Assert.Equal("misimage/5", At("ingacvs/ingame/mission/imge").GetComponent<Image>().sprite.name);
		Assert.Equal(BCHomeArea.xrunpos.ToString(), At("mainroot").localPosition.ToString());
		Assert.True(At("charcam").GetComponent<Camera>().enabled);
		Assert.Equal(string.Empty, PlayerPrefs.GetString("curmission"));
	}

	/// <summary>
	/// Worked cases: a stored 0 gives 1, 1 gives 3 or 4, and 3 or 4 give 1 or 2; with whstty 3 a
	/// stored 4 is kept. The hangar shows only for areas below 3.
	/// </summary>
	[Theory]
	[InlineData(0, 0, 1, 1)]
	[InlineData(1, 0, 3, 4)]
	[InlineData(3, 0, 1, 2)]
	[InlineData(4, 0, 1, 2)]
	[InlineData(4, 3, 4, 4)]
	public void StartAreaAlternatesAndARetryKeepsIt(int stored, int whstty, int low, int high)
	{
		StartHome(("xicharea", stored));
		PlayerPrefs.SetInt("whstty", whstty);
		Send("manager", "BCSetRushArea");
		Assert.InRange(Pref("xicharea"), low, high);
		Assert.Equal(Pref("xicharea") < 3, At("hangar").gameObject.activeSelf);
	}

	[Fact]
	public void MissionPlayStoresTheMissionAndStartsItsRun()
	{
		StartHome();
		PlayerPrefs.SetString("character0", "EAGLE HEAD;0;4;1;0;0;0;1;");
		Send("home", "PressedMissionMode");
		Send("home/mission", "SetParameters");
		Send("home/mission", "PressedPlayDown");
		Assert.Equal("Run 1,000 Mills;4000;0;", PlayerPrefs.GetString("curmission"));
		Send("home/mission", "PressedPlayUp");
		Frames(1);
		Assert.False(Active("home/mission"));
		Assert.True(Active("mainroot"));
		Assert.Null(At("ehead"));
		Assert.Equal("ingame", State("ingacvs"));
		Assert.False(Active("ingacvs/ingame/mission"));

		At("finalcvs/MissionFailed").gameObject.AddComponent<Receiver>();
		// A mission run offers no continue: after BCNoContinued and BCSendFValues, the failed
		// screen gets the crash values, here just 1.
		Send("manager", "BCRunnerCrashed", new[] { 1 });
		Send("manager", "BCNoContinued");
		Send("manager", "BCSendFValues");
		Assert.Equal("missionfail", State("finalcvs"));
		Assert.Equal(new[] { "BCSetValues 1" }, At("finalcvs/MissionFailed").GetComponent<Receiver>().got);
	}

	[Fact]
	public void CrashOffersTwoContinuesThenTheResult()
	{
		StartHome();
		Send("home", "BCGameActive");
		Host.Run(2f);
		At("finalcvs/GameScore").gameObject.AddComponent<Receiver>();
		Printed();
		// The first crash shows an interstitial ad, and 0.4 seconds later the in-game canvas
		// offers a continue.
		Send("manager", "BCRunnerCrashed", new[] { 5, 6, 7 });
		Assert.Contains("Interstitial ad shown", Printed());
		Host.Run(0.4f);
		Assert.Equal("continue", State("ingacvs"));
		Send("manager", "BCConCnt");
		Assert.Contains("BCWriteGem", Printed());
		// A gem continue costs one here, taking 320 to 319.
		Send("manager", "BCContinued");
		Assert.Equal((319, "ingame"), (Pref("gemcnt"), State("ingacvs")));
		Assert.Contains("BCGoAhead", Printed());

		Send("manager", "BCRunnerCrashed", new[] { 5, 6, 7 });
		Host.Run(0.4f);
		Assert.Equal("continue", State("ingacvs"));
		// The second continue is paid for with a rewarded video, so the gems stay at 319.
		Send("manager", "ShowForContinue");
		Assert.Equal((319, "ingame"), (Pref("gemcnt"), State("ingacvs")));
		Assert.Contains("Rewarded video shown", Printed());

		// A third crash skips the offer and goes to the score screen, which receives 5,6,7.
		Send("manager", "BCRunnerCrashed", new[] { 5, 6, 7 });
		Host.Run(0.4f);
		Assert.Equal("gamescore", State("finalcvs"));
		Assert.False(Active("ingacvs"));
		Assert.False(At("playcam").GetComponent<Camera>().enabled);
		Send("manager", "BCSendFValues");
		Assert.Equal(new[] { "BCSetValues 5,6,7" }, At("finalcvs/GameScore").GetComponent<Receiver>().got);
	}

	[Fact]
	public void ContinuesCostOneTwoThenFourGemsAndNothingWhenShort()
	{
		// saved 1 keeps seeding from replacing the 8 gems; prices of 1, 2 and 4 leave 7, 5 and 1,
		// and the fourth continue, with 1 gem left, changes nothing.
		StartHome(("saved", 1), ("gemcnt", 8));
		Send("home", "BCGameActive");
		foreach (int left in new[] { 7, 5, 1, 1 })
		{
			Send("manager", "BCContinued");
			Assert.Equal(left, Pref("gemcnt"));
		}

		// Prefs persist from the first half, saved included, so gemcnt 2 stands; the first
		// continue leaves 1, and the second, costing 2, fails and keeps the continue state set by
		// Play.
		StartHome(("gemcnt", 2));
		Send("home", "BCGameActive");
		Send("manager", "BCContinued");
		At("ingacvs").GetComponent<Animator>().Play("continue");
		Send("manager", "BCContinued");
		Assert.Equal((1, "continue"), (Pref("gemcnt"), State("ingacvs")));
	}

	[Fact]
	public void CompletedMissionOpensTheNextOnTheMissionScreen()
	{
		StartHome();
		Send("home", "PressedMissionMode");
		Send("home/mission", "PressedPlayDown");
		Send("home/mission", "PressedPlayUp");
		At("finalcvs/MissionCom").gameObject.AddComponent<Receiver>();
		Send("manager", "BCMissCompleted", new[] { 1, 2, 3 });
		Host.Run(0.5f);
		Assert.Equal(("missioncom", "complete"), (State("finalcvs"), State("ingacvs")));
		Send("manager", "BCSendFValues");
		Assert.Equal(new[] { "BCSetValues 1,2,3" }, At("finalcvs/MissionCom").GetComponent<Receiver>().got);

		Printed();
		// Back on the mission screen node 0 is done, node 1 is absent at the focus, and fn sits at
		// x 460 = 160 + 300 * 1.
		Send("manager", "BCNextOfMiss");
		Frames(2);
		Assert.True(Active("home/mission"));
		Assert.Contains("SendMessage SetGoRoos has no receiver!", Printed());
		Transform team = At("home/mission/scroller/groups/team0(Clone)");
		Assert.True(team.Find("0/roo").gameObject.activeSelf);
		Assert.Null(team.Find("1"));
		Assert.Equal(new Vector3(460, 80, 0).ToString(), team.Find("fn").localPosition.ToString());
		Send("home/mission", "SetParameters");
		Assert.Equal("MISSION 2", TextOf("home/mission/info/title"));
	}

	[Fact]
	public void PauseShowsItsValuesAndResumes()
	{
		StartHome();
		Send("home", "BCGameActive");
		Printed();
		Send("manager", "BCPaused");
		Assert.Equal("paused", State("ingacvs"));
		Send("manager", "TakePauseData");
		Send("manager", "BCPausedValues", new[] { 4, 2 });
		Assert.True(Active("ingacvs/paused"));
		Send("manager", "BCNoPaused");
		Assert.Equal("ingame", State("ingacvs"));
		string said = Printed();
		foreach (string message in new[] { "GamePaused", "TakePauseData", "FillPauseScene", "GameNoPaused" }) Assert.Contains(message, said);
	}

	[Fact]
	public void AreasAreBuiltAheadAlternatelyAndCleared()
	{
		StartHome();
		Send("home", "BCGameActive");
		float z = Camera.main.transform.position.z;
		// With aret 2, BCOnDown builds indoor 2268 ahead of the camera and the hill 35455 beyond
		// it at scale 24, and advances aret to 3.
		PlayerPrefs.SetInt("aret", 2);
		Send("manager", "BCOnDown");
		Transform indoor = At("indoor(Clone)"), hill = At("hupper(Clone)");
		Assert.Equal(new Vector3(1024, -1020.6f, z + 2268).ToString(), indoor.position.ToString());
		Assert.Equal((indoor.localPosition + new Vector3(0, 121.6f, 35455)).ToString(), hill.localPosition.ToString());
		Assert.Equal(24f, hill.localScale.x);
		Assert.Equal(3, Pref("aret"));
		Host.Run(8f);
		Assert.False(Active("hangar"));

		// ClearArefs removes indoor within a frame, while the hill lasts up to 4 more seconds.
		Send("manager", "ClearArefs");
		Frames(1);
		Assert.True(indoor == null && hill != null);
		Host.Run(4f);
		Assert.True(hill == null);

		// With aret 3 the next build uses scndlab, with the hill 32362 beyond it, and sets aret
		// back to 2.
		Send("manager", "BCOnDown");
		Transform lab = At("scndlab(Clone)");
		Assert.Equal((lab.localPosition + new Vector3(0, 66, 32362)).ToString(), At("hupper(Clone)").localPosition.ToString());
		Assert.Equal(2, Pref("aret"));
		Send("manager", "HNextAfterHupper");
		Assert.True(Active("hangar"));
	}
}
