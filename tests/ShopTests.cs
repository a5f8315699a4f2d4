/*
 * Tests drive the shop screen through a scene-test harness by sending named messages to objects
 * found by path, then checking texts, active flags, states, stored preferences and logged output.
 * Every test starts from the home scene. Shop tests first go through OpenShop, and offer tests
 * choose a product group with SetProducts before pressing a product. The ad test advances host
 * time before interstitials can appear.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using Xunit;

/// <summary>The shop, its offers and the ads.</summary>
public class ShopTests : SceneTest
{
	const string Offers = "maincvs/shop/product/scroller/offers";

	/// <summary>
	/// Sends a full press (down, then up) to the menu's shop button and checks that the main canvas
	/// state is "shop" before activating the shop object.
	/// </summary>
	static void OpenShop()
	{
		StartHome();
		Send("maincvs/menu/shop", "PressedDown");
		Send("maincvs/menu/shop", "PressedUp");
		Assert.Equal("shop", State("maincvs"));
		At("maincvs/shop").gameObject.SetActive(true);
	}

	[Fact]
	public void ShopOpensInTheLanguageAndClosesByKeyOrWarning()
	{
		OpenShop();
		Assert.Equal(("SHOP", "CHOOSE YOUR CARD", "Buy"), (TextOf("maincvs/shop/caption/cap"), TextOf("maincvs/shop/product/scroller/oncef/txt"), TextOf("maincvs/shop/warning/bg/shop/text")));
		// The offer scroller starts disabled, and a touch followed by a frame leaves "goo"
		// inactive.
		Assert.False(At("maincvs/shop/product/scroller").GetComponent<ScrollRect>().enabled);
		Host.Touch();
		Frames(1);
		Assert.False(Active("maincvs/shop/goo"));

		// While the warning is up, the close button is hidden and Escape only moves the warning to
		// "cclose" without sending OffShop.
		Send("maincvs/shop", "NoEnoughGem");
		Assert.True(Active("maincvs/shop/warning"));
		Assert.False(Active("maincvs/shop/caption/close"));
		Printed();
		Host.Key(KeyCode.Escape);
		Frames(1);
		Assert.Equal("cclose", State("maincvs/shop/warning"));
		Assert.DoesNotContain("OffShop", Printed());
		Send("maincvs/shop/warning", "PressedClose");
		Assert.True(Active("maincvs/shop/caption/close"));
		Host.Key(KeyCode.Escape);
		Frames(1);
		// OffShop has no receiver in this scene, so the log line is the only sign that Escape
		// closed the shop.
		Assert.Contains("SendMessage OffShop has no receiver!", Printed());

		Send("maincvs/shop", "NoEnoughGem");
		Send("maincvs/shop/fwarn", "PressedBuy");
		Assert.Contains("StoreBuPressedDown", Printed());
		Host.Key(KeyCode.Escape);
		Frames(1);
		Assert.Contains("SendMessage OffShop has no receiver!", Printed());
		Send("maincvs/shop/costs/1", "PressedCost");
		Assert.Contains("PressedCost = 1", Printed());
	}

	[Fact]
	public void PacksArePaidByARewardedVideo()
	{
		OpenShop();
		Printed();
		Send("maincvs/shop", "RewardedWatched");
		// A watched reward alone triggers no pack message; only the pack buttons below do.
		Assert.DoesNotContain("Pack", Printed());
		foreach (var (button, pack) in new[] { ("PressedPack1", "StarterPack"), ("PressedPack2", "ActionPack"), ("PressedPack3", "GoldenPack") })
		{
			Send("maincvs/shop", button);
			Assert.Contains("SendMessage " + pack + " has no receiver!", Printed());
		}
	}

	[Fact]
	public void OfferGroupsFillTheirSlotsAndATapClicks()
	{
		OpenShop();
		Send(Offers, "SetProducts", 1);
		Assert.Equal(("NeoGen Medium", "FREE", "x 5,000"), (TextOf(Offers + "/1/pac"), TextOf(Offers + "/1/1/price"), TextOf(Offers + "/1/cou")));
		Send(Offers, "SetProducts", 2);
		Assert.Equal(("Spin Token Mega Box", "x10"), (TextOf(Offers + "/2/pac"), TextOf(Offers + "/2/cou")));
		Assert.Equal("product/spin/2", At(Offers + "/2").GetComponent<Image>().sprite.name);

		// A 40-pixel drag (360 to 400) leaves slot 0 with an empty state, while a 5-pixel move at
		// height 640 counts as a tap and sets slot 1 to "scostclk".
		Host.Mouse(true, new Vector3(360, 900, 0));
		Frames(1);
		Host.Mouse(false, new Vector3(400, 900, 0));
		Frames(1);
		Assert.Equal("", State(Offers + "/0"));
		Host.Mouse(true, new Vector3(360, 640, 0));
		Frames(1);
		Host.Mouse(false, new Vector3(365, 640, 0));
		Frames(1);
		Assert.Equal("scostclk", State(Offers + "/1"));
	}

	/// <summary>
	/// Each row gives the group, offer, preference key, amount added and gift id. For example,
	/// group 1, offer 3 adds 5000 to "isocnt" and the header receives "BuyedGift 2".
	/// </summary>
	[Theory]
	[InlineData(0, 1, "gemcnt", 2, 1)]
	[InlineData(0, 2, "gemcnt", 5, 1)]
	[InlineData(0, 3, "gemcnt", 10, 1)]
	[InlineData(1, 3, "isocnt", 5000, 2)]
	[InlineData(2, 1, "spintoken", 1, 3)]
	[InlineData(2, 2, "spintoken", 2, 3)]
	[InlineData(2, 3, "spintoken", 5, 3)]
	public void OfferPaidByAVideoGrantsItsGift(int group, int offer, string key, int added, int gift)
	{
		OpenShop();
		// A Receiver on the header collects the messages it gets in "got".
		var header = At("maincvs/bupper/objects").gameObject.AddComponent<Receiver>();
		int before = Pref(key);
		Send(Offers, "SetProducts", group);
		Send(Offers, "PressedProduct", offer);
		Assert.Equal(before + added, Pref(key));
		Assert.Equal(new[] { "BuyedGift " + gift }, header.got);
	}

	[Fact]
	public void AdsAreShownOnlyWhenLoaded()
	{
		StartHome();
		Printed();
		Send("manager", "CdShowAd");
		Assert.DoesNotContain("Interstitial", Printed());
		// Interstitials are not shown before two seconds pass. After that, two requests log
		// exactly one shown line.
		Host.Run(2f);
		Send("manager", "CdShowAd");
		Send("manager", "CdShowAd");
		Assert.Single(Printed().Split('\n'), l => l.StartsWith("Interstitial ad shown"));

		var menu = At("maincvs/menu").gameObject.AddComponent<Receiver>();
		// ShowForHome must send "RewardedWatched" to the menu, and the rewarded video is still
		// reported as loaded afterwards.
		Send("manager", "ShowForHome");
		Assert.Equal(new[] { "RewardedWatched" }, menu.got);
		Assert.True(RewardBasedVideoAd.Instance.IsLoaded());
	}
}
