/*
 * Opens the events screen on the home menu and checks it through the shared scene helpers. It
 * covers the countdown texts and tags in the list, and how pressing an entry animates it and fills
 * the wall. It also covers the events button, which opens events at once, but once tagged "2"
 * prints a connection warning only while reachability is NotReachable.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The events screen.</summary>
public class EventTests : SceneTest
{
	const string List = "maincvs/activities/list/";

	[Fact]
	public void EventsCountDownFillTheWallAndHandOnPresses()
	{
		StartHome();
		At("maincvs/activities").gameObject.SetActive(true);
		Frames(1);
		// The first event's text is expected to count down to midnight, and the range allows for
		// the time between the frame writing it and this reading.
		TimeSpan left = DateTime.Today.AddDays(1) - DateTime.Now;
		Assert.InRange((left - TimeSpan.Parse(TextOf(List + "e1/time"))).TotalSeconds, -1, 3);
		Assert.Equal(("clock", "2 DAYS", "Untagged"), (At(List + "e1/time").tag, TextOf(List + "e2/time"), At(List + "e2/time").tag));

		Send(List + "e2", "PressedDown");
		Assert.True(At(List + "e2").GetComponent<Animator>().enabled);
		Assert.Equal(("E2", "2 DAYS", "x1"), (TextOf("maincvs/activities/wall/tag"), TextOf("maincvs/activities/wall/time"), TextOf("maincvs/activities/wall/gift/gift")));
		Send(List + "e2", "PressedUp");
		Assert.False(At(List + "e2").GetComponent<Animator>().enabled);
		Assert.Equal("ewall", State("maincvs/activities"));

		// Clears the output so far, so the next Printed call holds only what the take press and
		// AddCard printed.
		Printed();
		Send(List + "e1/take", "PressedUp");
		Assert.True(At(List + "e1/gift").GetComponent<Animator>().enabled);
		Send("maincvs/activities/start", "AddCard");
		string said = Printed();
		Assert.Contains("PressedTake", said);
		Assert.Contains("LetsToPlay", said);
	}

	[Fact]
	public void EventButtonPlaysOrChecksTheConnection()
	{
		StartHome();
		Send("maincvs/menu/events", "PressedDown");
		Assert.Equal("eventpr", State("maincvs/menu/events"));
		Send("maincvs/menu/events", "PressedUp");
		Assert.Equal("iEvents", State("maincvs"));

		At("maincvs/menu/events").tag = "2";
		Printed();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Send("maincvs/menu/events", "PressedDown");
		// The connection check prints only after frames run, so two frames pass before the output
		// is read.
		Frames(2);
		Assert.DoesNotContain("PressEventButNoEthernet", Printed());
		Application.internetReachability = NetworkReachability.NotReachable;
		Send("maincvs/menu/events", "PressedDown");
		Frames(2);
		Assert.Contains("PressEventButNoEthernet", Printed());
	}
}
