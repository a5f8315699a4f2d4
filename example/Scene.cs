/*
 * Builds, in code, the scene hierarchy and field links that the game's scripts expect. N is the
 * one place where objects are made. It walks a slash path from a parent, reuses children that
 * already exist and creates the missing ones, so a later call with a longer path extends an
 * existing branch. T, Back and Window are shorthands built on N. Program registers Build with
 * Host, and Host.Load runs it after destroying every root, so each load starts the scene from
 * nothing. Panels are switched off only after all their children exist, and Host.Load wakes only
 * the roots that are still active once the build ends.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene that Unity would load for these scripts, built in code: the objects they look up by
/// name and the fields that the editor would wire.
/// </summary>
public static class Scene
{
	public static void Build()
	{
		// Roots with no components; manager gets its scripts near the end, once everything they
		// point at has been made.
		Transform manager = N(null, "manager"), home = N(null, "home"), mainroot = N(null, "mainroot");
		// The Canvas here is the one handed to BCHomeArea as maincvs further down.
		Transform maincvs = N(null, "maincvs", typeof(RectTransform), typeof(Canvas), typeof(Animator));
		Transform ingacvs = N(null, "ingacvs", typeof(RectTransform), typeof(Animator));
		Transform finalcvs = N(null, "finalcvs", typeof(RectTransform), typeof(Animator));
		// The floor collider is 4000 wide and 4 thick, and it stretches 200000 units along z, the
		// axis BCTutorialMover moves mainroot along.
		Transform hangar = N(null, "hangar"), floor = N(hangar, "floor", typeof(BoxCollider));
		floor.tag = "gro";
		floor.localPosition = new Vector3(1024, -20, 0);
		floor.GetComponent<BoxCollider>().size = new Vector3(4000, 4, 200000);

		// The runner's root: the runner placeholder and the body that keeps it over ground.
		Transform hhor = N(mainroot, "hver/hhor"), runner = N(hhor, "runner", typeof(Animator));
		N(hhor, "efc").gameObject.SetActive(false);
		N(runner, "shadow", typeof(Renderer));
		N(runner, "smoke");
		// The body's runmanager is hhor, the placeholder's parent, not the runner itself.
		N(runner, "body", typeof(BCCenterOfGravity)).GetComponent<BCCenterOfGravity>().runmanager = hhor;

		// Home: showroom, mission screen and the character roster.
		N(home, "home/campoint/flame").gameObject.SetActive(false);
		// This finds the child named "home" under the root "home", which the line above created on
		// the way to flame.
		home.Find("home").gameObject.SetActive(false);
		// Mission carries a RectTransform, so N gives every object created below it a
		// RectTransform too. The casts to RectTransform at the groups and refs lines depend on
		// this.
		Transform mission = N(home, "mission", typeof(RectTransform), typeof(SetMissionData), typeof(Animator), typeof(AudioSource));
		Transform groups = N(mission, "scroller/groups"), info = N(mission, "info");
		// N adds components only to objects it creates, so an object that already exists gets its
		// extra component through AddComponent.
		mission.Find("scroller").gameObject.AddComponent<ScrollRect>();
		N(groups, "left", typeof(Image)).GetComponent<Image>().enabled = false;
		// Three team slots, each with an n half and an f half. Both halves are hidden along with
		// n's roo and up children.
		foreach (int i in new[] { 0, 1, 2 })
		{
			Transform team = N(groups, "team" + i), n = N(team, "n"), f = N(team, "f", typeof(Animator));
			N(n, "down", typeof(Image));
			N(n, "roo").gameObject.SetActive(false);
			N(n, "up").gameObject.SetActive(false);
			N(f, "up/imge", typeof(Image));
			n.gameObject.SetActive(false);
			f.gameObject.SetActive(false);
		}
		var missionData = mission.GetComponent<SetMissionData>();
		missionData.groups = (RectTransform)groups;
		missionData.icntrllr = mission;
		// The refs are in slot order, matching the team0 to team2 names made in the loop.
		missionData.refs = new[] { "team0", "team1", "team2" }.Select(t => (RectTransform)groups.Find(t)).ToArray();
		// The order is title, then desc; both are created here under info.
		missionData.tags = new[] { T(info, "title"), T(info, "desc") };
		N(info, "mimge/imge", typeof(Image));
		T(info, "play/imge/play");
		missionData.bactxt = T(mission, "back");
		missionData.whosh = mission.GetComponent<AudioSource>();
		// The back Text was made on the line above, so N finds it and BCBackButton goes on that
		// same object.
		Back(mission.Find("back"), mission);
		N(mission, "node", typeof(PressedMission)).GetComponent<PressedMission>().head = (RectTransform)mission;
		// Mission is hidden only now, after its whole subtree exists.
		mission.gameObject.SetActive(false);
		// Seven roster characters, 0 to 6, each with a shadow Renderer, a SkinnedMeshRenderer and
		// an action script.
		for (int i = 0; i < 7; i++)
		{
			Transform player = N(home, "fusion/players/" + i, typeof(Animator));
			N(player, "shadow", typeof(Renderer));
			N(player, "surface", typeof(SkinnedMeshRenderer));
			N(player, "acts", typeof(BCActionAnims));
		}
		home.Find("fusion").gameObject.SetActive(false);

		// The main menu canvas.
		Transform menu = N(maincvs, "menu", typeof(BCButtonsLisans));
		// Each T call also creates the button object above its text child, so the Find calls below
		// succeed.
		foreach (string b in new[] { "mmode", "events", "characters", "shop", "urun" }) T(menu, b + "/text");
		menu.Find("events").gameObject.AddComponent<EventPressed>();
		menu.Find("events").gameObject.AddComponent<Animator>();
		menu.Find("events").tag = "1";
		menu.Find("shop").gameObject.AddComponent<ShopPressed>();
		menu.Find("shop").gameObject.AddComponent<Animator>();
		Transform bupper = N(maincvs, "bupper", typeof(BCSetBupper));
		// The txt order is iso, then gem.
		bupper.GetComponent<BCSetBupper>().txt = new[] { T(bupper, "iso"), T(bupper, "gem") };
		N(bupper, "objects/head", typeof(EventObjectHead));
		// The main canvas's back button points at the home root.
		Back(N(maincvs, "back"), home);

		// The shop.
		Transform shop = N(maincvs, "shop", typeof(GameShop), typeof(Animator));
		var gameShop = shop.GetComponent<GameShop>();
		gameShop.goo = (RectTransform)N(shop, "goo");
		gameShop.bgroup = N(shop, "bgroup");
		// Both shop scripts use manager as videoAd, the object that gets RunCityRewardAd below.
		gameShop.videoAd = manager;
		T(shop, "caption/cap");
		N(shop, "caption/close");
		N(shop, "bugroup");
		Transform warning = N(shop, "warning", typeof(Animator), typeof(ShopWarnings));
		T(warning, "bg/text");
		T(warning, "bg/shop/text");
		Back(N(warning, "back"), shop);
		warning.gameObject.SetActive(false);
		Transform scroller = N(shop, "product/scroller", typeof(ScrollRect));
		T(scroller, "oncef/txt");
		Transform offers = N(scroller, "offers", typeof(ProductParameters), typeof(AudioSource));
		var products = offers.GetComponent<ProductParameters>();
		products.videoAd = manager;
		products.meHead = shop;
		products.meBar = scroller.GetComponent<ScrollRect>();
		products.sfx = offers.GetComponent<AudioSource>();
		for (int i = 0; i < 3; i++)
		{
			Transform offer = N(offers, "" + i, typeof(Image), typeof(Animator), typeof(BoxCollider2D));
			// The offers stand at y 900, 640 and 380; with 200-high colliders this leaves a
			// 60-unit gap between neighbours.
			offer.localPosition = new Vector3(360, 900 - 260 * i, 0);
			offer.GetComponent<BoxCollider2D>().size = new Vector2(600, 200);
			T(offer, "pac");
			T(offer, "cou");
			// The inner child takes the offer's own index as its name, for example "1/price" under
			// offer "1".
			T(offer, i + "/price");
		}
		N(shop, "costs/1", typeof(ShopCost)).GetComponent<ShopCost>().shop = (RectTransform)shop;
		// Window adds the text and cap children under bg that SetWindow looks for.
		Window(N(shop, "spwar", typeof(SetWindow)));
		N(shop, "fwarn", typeof(FusionWarnings));
		Back(N(shop, "back"), shop);
		shop.gameObject.SetActive(false);

		// Events, story, hint windows and the character select panel.
		Transform activities = N(maincvs, "activities", typeof(Animator)), wall = N(activities, "wall");
		foreach (string t in new[] { "tag", "time", "gift/gift" }) T(wall, t);
		// Two events, each with its own time text; the tag text is the upper-cased key, such as
		// "E1".
		foreach (var (e, time) in new[] { ("e1", "00:00:00"), ("e2", "2 DAYS") })
		{
			Transform item = N(activities, "list/" + e, typeof(EventItem), typeof(Animator));
			item.GetComponent<EventItem>().wall = wall;
			T(item, "time").text = time;
			T(item, "tag").text = e.ToUpper();
			T(item, "gift/gift").text = "x1";
			item.Find("gift").gameObject.AddComponent<Animator>();
			N(item, "take", typeof(TakePressed), typeof(Animator));
		}
		N(activities, "start", typeof(EventStart));
		activities.gameObject.SetActive(false);
		Transform story = N(maincvs, "story", typeof(CityStory));
		T(story, "bg/desc/txt");
		T(story, "bg/btn/txt");
		Window(N(maincvs, "fus/panel/fwar", typeof(SetWindow)));
		Transform select = N(maincvs, "select", typeof(BCSelectChar));
		// Only char0 starts active.
		for (int i = 0; i < 3; i++) N(select, "char" + i).gameObject.SetActive(i == 0);
		// The whole main canvas starts hidden, including the panels already turned off inside it.
		maincvs.gameObject.SetActive(false);

		// The run's canvases, camera and area templates.
		N(ingacvs, "ingame/mission/imge", typeof(Image));
		ingacvs.Find("ingame/mission").gameObject.SetActive(false);
		N(ingacvs, "continue");
		N(ingacvs, "paused").gameObject.SetActive(false);
		foreach (string panel in new[] { "GameScore", "MissionFailed", "MissionCom" }) N(finalcvs, panel);
		Transform playcam = N(null, "playcam", typeof(Camera));
		// The play camera is the only object given the MainCamera tag.
		playcam.tag = "MainCamera";
		Transform indoor = N(null, "indoor"), scndlab = N(null, "scndlab"), hupper = N(null, "hupper");
		// All four area roots start hidden.
		foreach (Transform area in new[] { hangar, indoor, scndlab, hupper }) area.gameObject.SetActive(false);

		// The maincvs and ingacvs casts succeed because both roots were created with a
		// RectTransform.
		var sm = manager.gameObject.AddComponent<BCSceneManager>();
		sm.maincvs = (RectTransform)maincvs;
		sm.ingacvs = (RectTransform)ingacvs;
		sm.myhome = home;
		sm.finalcvs = finalcvs;
		sm.mainroot = mainroot;
		sm.playcam = playcam.GetComponent<Camera>();
		sm.indoor = indoor;
		sm.scndlab = scndlab;
		sm.hangar = hangar;
		// N with a null parent always creates a new root, so gravity, ehead, charcam and charlight
		// are made right where they are assigned.
		sm.gravity = N(null, "gravity");
		sm.hupper = hupper;
		manager.gameObject.AddComponent<RunCityMediation>();
		var ads = manager.gameObject.AddComponent<RunCityRewardAd>();
		ads.shop = offers;
		ads.cont = manager;
		// fideo is the menu object, not the shop.
		ads.fideo = menu;

		var ha = home.gameObject.AddComponent<BCHomeArea>();
		ha.manager = manager;
		ha.mainroot = mainroot;
		ha.ehead = N(null, "ehead");
		ha.charcamera = N(null, "charcam", typeof(Camera)).GetComponent<Camera>();
		ha.charlight = N(null, "charlight", typeof(Light)).GetComponent<Light>();
		// defrun is the runner placeholder under mainroot/hver/hhor.
		ha.defrun = runner;
		ha.maincvs = maincvs.GetComponent<Canvas>();

		// Objects of the runner's areas, each with its script.
		Transform helpers = N(null, "helpers");
		N(helpers, "areas/a0");
		// The area list holds the single a0 object made just above.
		helpers.Find("areas").gameObject.AddComponent<BCAreaManager>().area = new[] { helpers.Find("areas/a0") };
		N(helpers, "hill/h");
		N(helpers, "hill/end");
		helpers.Find("hill").gameObject.AddComponent<BCscHillCrea>();
		N(helpers, "bomb", typeof(BCBombActive));
		N(helpers, "refcam", typeof(RefCamGo));
		// The Material is given only the name "nosh".
		N(helpers, "mat", typeof(Renderer), typeof(BCChangeMat)).GetComponent<BCChangeMat>().nosh = new Material { name = "nosh" };
		Transform music = N(helpers, "music", typeof(AudioSource), typeof(BCAudioPlay));
		// bend is the AudioSource on the same music object.
		music.GetComponent<BCAudioPlay>().bend = music.GetComponent<AudioSource>();
	}

	/// <summary>
	/// The object at the path below the parent (a root when the parent is null), made where missing,
	/// with the components added to the last one. Objects below a UI object are UI objects.
	/// </summary>
	static Transform N(Transform parent, string path, params Type[] types)
	{
		string[] names = path.Split('/');
		for (int i = 0; i < names.Length; i++)
		{
			// With a null parent the lookup is skipped, so a root is never reused: two calls for
			// the same root name make two roots.
			Transform t = parent?.Find(names[i]);
			if (t == null)
			{
				bool last = i == names.Length - 1;
				// Components go only onto the last object of the path. Intermediate objects get
				// nothing except a RectTransform when their parent has one, and Distinct stops a
				// RectTransform that was asked for explicitly from being added twice.
				var kinds = (last ? types : new Type[0]).Concat(parent is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
				t = new GameObject(names[i], kinds.Distinct().ToArray()).transform;
				t.parent = parent;
			}
			// Whether found or made, this object becomes the parent for the next name. For
			// "scroller/groups" under mission, the second pass looks under scroller.
			parent = t;
		}
		return parent;
	}

	/// <summary>
	/// The Text is added only when the last object is new; if it already exists without a Text,
	/// GetComponent finds none.
	/// </summary>
	static Text T(Transform parent, string path) => N(parent, path, typeof(Text)).GetComponent<Text>();

	static void Back(Transform button, Transform target) => button.gameObject.AddComponent<BCBackButton>().home = target;

	static void Window(Transform window)
	{
		// Both texts go under a shared bg child, which the first call creates and the second
		// reuses.
		T(window, "bg/text");
		T(window, "bg/cap");
	}
}
