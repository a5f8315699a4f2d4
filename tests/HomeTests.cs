/*
 * Starts the scene from empty prefs and checks first-launch seeding, the language picked from the
 * device language, and the tutorial run handing over to the home menu. It also checks how the
 * result buttons pick the next start, and the home menu's texts and counters, the characters
 * screen, back-button routing and the hint windows. Prefs persist between Start calls within one
 * test, so a second start sees what the first one saved.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>First launch, tutorial, start routing, home menu, characters, windows.</summary>
public class HomeTests : SceneTest
{
	[Fact]
	public void FirstLaunchSeedsSavedDataOnce()
	{
		// Turkish is expected to store language id 8, and the second Start below shows that this
		// id survives a later change of device language.
		Application.systemLanguage = SystemLanguage.Turkish;
		Start();
		Assert.Equal((8, 320, 0, 0, 1), (Pref("lisanid"), Pref("gemcnt"), Pref("isocnt"), Pref("spintoken"), Pref("saved")));
		Assert.Equal(DateTime.Now.DayOfYear, Pref("dailyfd"));
		Assert.Equal(0.5f, PlayerPrefs.all["muvol"]);
		Assert.Equal("SPARTAN HAMMER;300000;1;0;0;0;0;0;", PlayerPrefs.GetString("character6"));
		Assert.Equal(7, PlayerPrefs.all.Keys.Count(k => k.StartsWith("character")));

		// With saved already 1, the second launch keeps the stored values: gems stay 5 and the
		// language id stays 8, though German alone would give 1.
		PlayerPrefs.SetInt("gemcnt", 5);
		Application.systemLanguage = SystemLanguage.German;
		Start();
		Assert.Equal((8, 5), (Pref("lisanid"), Pref("gemcnt")));
	}

	[Theory]
	[InlineData(SystemLanguage.German, 1)]
	[InlineData(SystemLanguage.French, 2)]
	[InlineData(SystemLanguage.Italian, 3)]
	[InlineData(SystemLanguage.Spanish, 4)]
	[InlineData(SystemLanguage.Portuguese, 5)]
	[InlineData(SystemLanguage.Indonesian, 7)]
	[InlineData(SystemLanguage.Arabic, 10)]
	[InlineData(SystemLanguage.English, 0)]
	public void DeviceLanguagePicksTheSavedLanguage(SystemLanguage language, int lisanid)
	{
		Application.systemLanguage = language;
		Start();
		Assert.Equal(lisanid, Pref("lisanid"));
	}

	[Fact]
	public void TutorialRunsWithCharacterZeroUntilTheRunnerPasses()
	{
		// Without tutype the tutorial is still pending, and curcarId 4 is expected to be ignored;
		// tagging character 0's model before the first frame lets the test recognise its copy on
		// the runner.
		Load(("curcarId", 4));
		At("home/fusion/players/0").tag = "zero";
		Frames(2);
		Transform runner = At("mainroot/hver/hhor/runner");
		Assert.Equal("zero", runner.tag);
		Assert.NotNull(runner.GetComponent<BCCharacterAnims>());
		Assert.Equal("ingame", State("ingacvs"));
		Assert.False(Active("maincvs"));
		Assert.True(Active("mainroot/hver/hhor/efc"));
		// One second of frames moves mainroot forward to a z between 230 and 245 and shows the
		// runner's surface.
		Host.Run(1f);
		Assert.True(runner.Find("surface").GetComponent<Renderer>().enabled);
		Assert.InRange(At("mainroot").position.z, 230f, 245f);

		// Playing wakeuprun and then pass ends the tutorial: tutype becomes 1, whstty 0, and the
		// menu shows the seeded 0 iso and 320 gems.
		runner.GetComponent<Animator>().Play("wakeuprun");
		Frames(1);
		runner.GetComponent<Animator>().Play("pass");
		Frames(3);
		Assert.Equal((1, 0), (Pref("tutype"), Pref("whstty")));
		Assert.True(Active("maincvs"));
		Assert.Equal("MISSION MODE", TextOf("maincvs/menu/mmode/text"));
		Assert.Equal(new[] { "0", "320" }, new[] { TextOf("maincvs/bupper/iso"), TextOf("maincvs/bupper/gem") });
	}

	[Fact]
	public void ResultButtonsPickTheNextStart()
	{
		Start(("tutype", 0), ("whstty", 1));
		Assert.Equal("ingame", State("ingacvs"));
		Assert.NotNull(At("mainroot").GetComponent<BCTutorialMover>());

		// With tutype set to 1 first, the replay is a normal run: the tutorial head is gone,
		// whstty is reset to 0 and the character camera is on.
		PlayerPrefs.SetInt("tutype", 1);
		Send("manager", "BCReplay");
		Frames(3);
		Assert.Null(At("ehead"));
		Assert.Equal(0, Pref("whstty"));
		Assert.True(At("charcam").GetComponent<Camera>().enabled);
		Assert.Equal(new Vector3(1024, -8, 256).ToString(), At("mainroot").localPosition.ToString());

		// A stored mission string makes the replay show the mission panel, and its third field, 2,
		// picks the sprite misimage/2.
		PlayerPrefs.SetString("curmission", "Run;100;2;");
		Send("manager", "BCReplay");
		Frames(3);
		Assert.Equal(0, Pref("whstty"));
		Assert.True(Active("ingacvs/ingame/mission"));
		Assert.Equal("misimage/2", At("ingacvs/ingame/mission/imge").GetComponent<Image>().sprite.name);

		Send("manager", "BCNextOfMiss");
		Frames(2);
		Assert.True(Active("home/mission"));
		Assert.False(Active("maincvs"));

		Send("manager", "BCHome");
		Frames(2);
		Assert.True(Active("maincvs"));
		Assert.True(Active("home/home"));
	}

	[Fact]
	public void HomeMenuShowsTheChosenCharacterInTheSavedLanguage()
	{
		// saved 1 skips first-launch seeding, so these values stand: lisanid 4 gives the shop
		// label TIENDA, and 1234567 gems show as 1,234,567.
		Load(("tutype", 1), ("saved", 1), ("curcarId", 3), ("lisanid", 4), ("gemcnt", 1234567));
		// Kept so the test can see the placeholder runner destroyed, which makes it compare equal
		// to null, and replaced by the chosen character's model.
		Transform placeholder = At("mainroot/hver/hhor/runner");
		Frames(2);
		Assert.True(placeholder == null);
		Assert.NotNull(At("mainroot/hver/hhor/runner/body"));
		Assert.NotNull(At("mainroot/hver/hhor/runner").GetComponent<BCCharacterAnims>());
		Assert.Equal(new Vector3(2078, 1024.4f, 1055).ToString(), At("mainroot").localPosition.ToString());
		Assert.Equal(0.3f, At("charlight").GetComponent<Light>().intensity);
		Assert.False(At("charcam").GetComponent<Camera>().enabled);
		Assert.Equal("TIENDA", TextOf("maincvs/menu/shop/text"));
		Assert.Equal("1,234,567", TextOf("maincvs/bupper/gem"));

		PlayerPrefs.SetInt("gemcnt", 2000);
		// iTitanUpdated re-reads gemcnt, so 2000 shows as 2,000 without a new frame.
		Send("maincvs/bupper/objects/head", "iTitanUpdated");
		Assert.Equal("2,000", TextOf("maincvs/bupper/gem"));
	}

	/// <summary>
	/// 1005 checks that a middle group keeps its leading zeros: 1 and 005 give 1,005.
	/// </summary>
	[Theory]
	[InlineData(7, "7")]
	[InlineData(1005, "1,005")]
	[InlineData(1050, "1,050")]
	[InlineData(12003007, "12,003,007")]
	public void HeaderGroupsThousands(int count, string shown)
	{
		StartHome();
		PlayerPrefs.SetInt("isocnt", count);
		Send("maincvs/bupper", "BCSetValues");
		Assert.Equal(shown, TextOf("maincvs/bupper/iso"));
	}

	[Fact]
	public void CharactersScreenOpensAndGoesBack()
	{
		StartHome();
		Send("home", "BCChracacters");
		Assert.True(Active("home/fusion"));
		Assert.False(Active("mainroot") || Active("home/home"));
		Assert.Contains("SendMessage SetDefaultScene has no receiver!", Printed());

		Send("maincvs/back", "TurnHome", 21);
		Assert.False(Active("home/fusion"));
		Assert.True(Active("mainroot") && Active("home/home"));
		Assert.Equal("rehome", State("maincvs"));

		Send("maincvs/select", "BCCharSelect", 2);
		Send("maincvs/select", "BCCharSelect", 2);
		Assert.Equal(new[] { false, false, true }, new[] { 0, 1, 2 }.Select(i => Active("maincvs/select/char" + i)));
	}

	[Fact]
	public void BackButtonsRouteById()
	{
		// Each TurnHome id picks a route: 1 and 11 leave the mission screen, 42 prints
		// BCCloseCards, 5 leaves the characters screen, and 91 and 41 close the shop's gem
		// warning.
		StartHome();
		Send("home", "PressedMissionMode");
		Send("maincvs/back", "TurnHome", 1);
		Assert.True(Active("home/home"));
		Assert.False(Active("home/mission"));

		Send("home", "PressedMissionMode");
		Send("home/mission/back", "TurnHome", 11);
		Assert.False(Active("home/mission"));

		Printed();
		Send("maincvs/back", "TurnHome", 42);
		Assert.Contains("BCCloseCards", Printed());

		Send("home", "BCChracacters");
		Send("maincvs/back", "TurnHome", 5);
		Assert.False(Active("home/fusion"));

		At("maincvs/shop").gameObject.SetActive(true);
		foreach (var (button, id) in new[] { ("maincvs/shop/back", 91), ("maincvs/shop/warning/back", 41) })
		{
			// NoEnoughGem reopens the warning on each pass, so both back ids are tried on an open
			// warning.
			Send("maincvs/shop", "NoEnoughGem");
			Send(button, "TurnHome", id);
			Assert.False(Active("maincvs/shop/warning"));
		}
	}

	[Fact]
	public void StoryAndHintWindowsShowTheLanguageAndStoreTheHintSeen()
	{
		StartHome(("saved", 1), ("lisanid", 1));
		Assert.Equal("Lauf", TextOf("maincvs/story/bg/btn/txt"));
		Send("maincvs/story", "Gone");
		Assert.Contains("EndStory", Printed());

		At("maincvs/shop").gameObject.SetActive(true);
		Assert.Equal("İPUCU", TextOf("maincvs/shop/spwar/bg/cap"));
		// Each closed hint moves tutype on by one, from 1 to 2 and then to 3, and sets the main
		// canvas animator to the matching state.
		Send("maincvs/shop/spwar", "PressedClose");
		Assert.Equal((2, "spinclose"), (Pref("tutype"), State("maincvs")));
		Send("maincvs/fus/panel/fwar", "PressedClose");
		Assert.Equal((3, "fusihome"), (Pref("tutype"), State("maincvs")));

		Send("maincvs/shop", "NoEnoughGem");
		// Buy on the hint window also closes the gem warning and prints StoreBuPressedDown.
		Send("maincvs/shop/spwar", "PressedBuy");
		Assert.False(Active("maincvs/shop/warning"));
		Assert.Contains("StoreBuPressedDown", Printed());
	}
}
