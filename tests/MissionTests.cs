/*
 * Opens the mission screen from the home menu and checks where the map clones scroll to, which of
 * their nodes are drawn as done, focused or locked, and what the info panel shows for the current
 * mission. The saved currmiss decides the map slot, the scroll offset and the script on the second
 * map. Key presses through the host close the info panel and leave the screen, and the achievement
 * check depends on the saved stage.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The mission screen, its maps and its info panel.</summary>
public class MissionTests : SceneTest
{
	const string Groups = "home/mission/scroller/groups/";

	/// <summary>
	/// Counts which of the child names 0 to 17 exist under a map, so the result is at most 18.
	/// </summary>
	static int Nodes(string team) => Enumerable.Range(0, 18).Count(i => At(Groups + team + "/" + i) != null);

	[Fact]
	public void MissionScreenShowsTheMapsAndTheCurrentMission()
	{
		StartHome();
		Send("home", "PressedMissionMode");
		Assert.True(Active("home/mission"));
		Assert.False(Active("mainroot"));
		Assert.Equal("noshow", State("maincvs"));
		Assert.Equal(("Home", "PLAY"), (TextOf("home/mission/back"), TextOf("home/mission/info/play/imge/play")));
		Assert.Equal(new Vector2(2784, 0).x, ((RectTransform)At("home/mission/scroller/groups")).anchoredPosition.x);
		// With mission 0, the map holding the current mission is expected to have 17 numbered
		// nodes and the other maps 18.
		Assert.Equal((17, 18, 18), (Nodes("team0(Clone)"), Nodes("team1(Clone)"), Nodes("team2(Clone)")));
		Assert.True(At(Groups + "team0(Clone)/1/up").gameObject.activeSelf);

		Send("home/mission/node", "PressedUp");
		Send("home/mission", "SetParameters");
		Assert.Equal("infodef", State("home/mission"));
		Assert.False(At("home/mission/scroller").GetComponent<ScrollRect>().enabled);
		Assert.True(At("home/mission").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(("MISSION 1", "Run 1,000 Mills"), (TextOf("home/mission/info/title"), TextOf("home/mission/info/desc")));
		Assert.Equal("misimage/0", At("home/mission/info/mimge/imge").GetComponent<Image>().sprite.name);

		// Escape sets the panel to goinfo; CloseInfoUp then re-enables scrolling and focuses the
		// current node.
		Host.Key(KeyCode.Escape);
		Frames(1);
		Assert.Equal("goinfo", State("home/mission"));
		Send("home/mission", "CloseInfoUp");
		Assert.True(At("home/mission/scroller").GetComponent<ScrollRect>().enabled);
		Assert.Equal("focus", State(Groups + "team0(Clone)/fn"));

		Transform team = At(Groups + "team0(Clone)");
		Host.Key(KeyCode.Backspace);
		Frames(1);
		Assert.True(team == null);
		Assert.True(Active("home/home") && Active("mainroot"));
		Assert.Equal("rehome", State("maincvs"));
	}

	[Fact]
	public void EveryLanguageHasItsMissionList()
	{
		// StartHome reloads the scene on each pass while the prefs persist; only lisanid 1 gives a
		// different description.
		for (int lisanid = 0; lisanid <= 10; lisanid++)
		{
			StartHome();
			PlayerPrefs.SetInt("lisanid", lisanid);
			Send("home", "PressedMissionMode");
			Send("home/mission", "SetParameters");
			Assert.EndsWith(" 1", TextOf("home/mission/info/title"));
			Assert.Equal(lisanid == 1 ? "1,000 Skor Yap" : "Run 1,000 Mills", TextOf("home/mission/info/desc"));
			Assert.Equal(18, Nodes("team2(Clone)"));
		}
	}

	/// <summary>
	/// Worked cases: mission 20 keeps slot 20, with the groups at x 700 and SetTeam1 on the second
	/// map; 36 gives x 940 and SetTeam2; 71 maps to slot 53, 18 lower, at x -860. The left arrow
	/// shows from mission 36 on.
	/// </summary>
	[Theory]
	[InlineData(20, 20, 700, "SetTeam1")]
	[InlineData(36, 36, 940, "SetTeam2")]
	[InlineData(71, 53, -860, "SetTeam2")]
	public void MissionIdPicksTheMapSlot(int currmiss, int slot, int x, string secondMap)
	{
		StartHome(("currmiss", currmiss));
		Send("home", "PressedMissionMode");
		Assert.Equal(slot, Pref("currfomiss"));
		Assert.Equal(x, ((RectTransform)At("home/mission/scroller/groups")).anchoredPosition.x);
		// The ?. gives null when no component has that type name, so a failure shows which script
		// was found instead.
		Assert.Equal(secondMap, At(Groups + "team1(Clone)").gameObject.GetComponent(secondMap)?.GetType().Name);
		Assert.Equal(currmiss >= 36, At(Groups + "left").GetComponent<Image>().enabled);
		Send("home/mission", "SetParameters");
		Assert.Equal("MISSION " + (currmiss + 1), TextOf("home/mission/info/title"));
	}

	[Theory]
	[InlineData(20, 2)]
	[InlineData(40, 4)]
	public void MapsDrawDoneFocusAndLockedNodes(int currmiss, int focus)
	{
		StartHome(("currmiss", currmiss));
		Send("home", "PressedMissionMode");
		Assert.Equal(18, Enumerable.Range(0, 18).Count(i => At(Groups + "team0(Clone)/" + i + "/roo").gameObject.activeSelf));
		Assert.Null(At(Groups + "team0(Clone)/fn"));
		Transform map = At(Groups + "team1(Clone)");
		Assert.Equal(Enumerable.Range(0, focus), Enumerable.Range(0, 18).Where(i => map.Find(i + "/roo")?.gameObject.activeSelf == true));
		// The focus marker fn sits at x = 160 + 300 * focus, which is 760 for focus 2, and the
		// node after it shows its up marker.
		Assert.Equal(new Vector3(160 + 300 * focus, 0, 0).x, map.Find("fn").localPosition.x);
		Assert.True(map.Find(focus + 1 + "/up").gameObject.activeSelf);
		Assert.Equal(17, Nodes("team1(Clone)"));
		Assert.Equal(18, Nodes("team2(Clone)"));
	}

	[Fact]
	public void AchievementIsCheckedAgainstTheSavedStage()
	{
		// With achvmnts 1, mission 11 is expected to report the achievement call and mission 10 is
		// not.
		StartHome(("currmiss", 11), ("achvmnts", 1));
		Printed();
		Send("home", "PressedMissionMode");
		Assert.Contains("XnlockAchievement", Printed());

		StartHome(("currmiss", 10));
		Printed();
		Send("home", "PressedMissionMode");
		Assert.DoesNotContain("XnlockAchievement", Printed());
	}
}
