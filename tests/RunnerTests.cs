/*
 * Checks the runner's helper scripts in a fresh home scene, with a tagged ground box placed under
 * the runner's body. The box's tag and depth drive the height correction, the no-gravity and lift
 * messages, and the report of missing ground. The file also covers the order of the
 * animation-state messages and the helpers that move, place and play things.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The runner's helpers.</summary>
public class RunnerTests : SceneTest
{
	Transform body, ground;

	/// <summary>The home scene, with a box tagged so its top lies that far below the runner's body.</summary>
	void Ground(string tag, float below)
	{
		body = At("mainroot/hver/hhor/runner/body");
		ground.tag = tag;
		ground.position = body.position - new Vector3(0, below + 1, 0);
	}

	float Height => At("mainroot").position.y;

	public RunnerTests()
	{
		StartHome();
		ground = new GameObject("ground", typeof(BoxCollider)).transform;
		ground.GetComponent<BoxCollider>().size = new Vector3(100, 2, 100);
	}

	[Fact]
	public void RunnerIsKeptTenOverGround()
	{
		// Heights are relative to mainroot before the first Ground call, and each call places the
		// box from the body's current height.
		float y = Height;
		Ground("gro", 7);
		Frames(1);
		Assert.Equal(y + 3, Height, 3);
		Ground("hill", 26);
		Frames(1);
		Assert.Equal(y + 1, Height, 3);
		Ground("gro", 10.5f);
		Frames(1);
		Assert.Equal(y + 0.5f, Height, 3);

		Animator runner = At("mainroot/hver/hhor/runner").GetComponent<Animator>();
		// Per state: jump with ground 7 below rises 3, jor and gjump move nothing, and hillside
		// moves by -2, +2 or 0 at these depths.
		foreach (var (state, below, change) in new[] { ("jump", 7f, 3f), ("jor", 26f, 0f), ("gjump", 5f, 0f), ("hillside", 26f, -2f), ("hillside", 7f, 2f), ("hillside", 11f, 0f) })
		{
			runner.Play(state);
			Ground("gro", below);
			y = Height;
			Frames(1);
			Assert.Equal(y + change, Height, 3);
		}
	}

	[Fact]
	public void NoGravityZonesLiftsAndMissingGroundAreReported()
	{
		Printed();
		Ground("enterng", 20);
		Frames(1);
		Assert.Contains("BCNoGround", Printed());
		Ground("gro", 7);
		float y = Height;
		Frames(1);
		Assert.Equal(y, Height);
		Ground("exitarea", 7);
		Frames(1);
		Assert.Contains("BCNoGravityExited", Printed());

		Transform mainroot = body.root, lift = new GameObject("lift").transform;
		// A box parented to a lift and tagged hele takes mainroot as its child and is retagged
		// gro.
		ground.parent = lift;
		Ground("hele", 10);
		Frames(1);
		Assert.Equal(ground, mainroot.parent);
		Assert.Equal("gro", ground.tag);
		string said = Printed();
		Assert.Contains("EnterOfHele", said);
		Assert.Contains("HGoEle", said);

		mainroot.parent = null;
		Object.Destroy(lift.gameObject);
		Frames(1);
		Send("mainroot/hver/hhor/runner/body", "BCHaveGround");
		Frames(3);
		// With the lift gone, three frames without ground print BCNoAnyThing exactly once.
		Assert.Single(Printed().Split('\n'), l => l.Contains("BCNoAnyThing"));
	}

	[Fact]
	public void AnimationStatesSendTheirMessagesInOrder()
	{
		Animator runner = At("mainroot/hver/hhor/runner").GetComponent<Animator>();
		Printed();
		runner.Play("pass");
		Frames(1);
		runner.Play("wakeuprun");
		Frames(1);
		runner.Play("pass");
		Frames(1);
		// These lines are SendMessage's no-receiver reports, whose second word is the message
		// name; the first pass, before wakeuprun, is expected to send none.
		Assert.Equal(new[] { "BCWakeUped", "BCSetRunScene" }, Printed().Split('\n').Where(l => l.StartsWith("SendMessage BC")).Select(l => l.Split(' ')[1]));
	}

	[Fact]
	public void HelpersMovePlaceAndPlay()
	{
		float bomb = At("helpers/bomb").position.z, cam = At("helpers/refcam").position.z;
		Host.Run(1f);
		Assert.Equal(bomb + 512, At("helpers/bomb").position.z, 1);
		Assert.Equal(cam + 240, At("helpers/refcam").position.z, 1);
		Assert.Equal(new Vector3(1024, 0, 0).ToString(), At("helpers/areas/a0").localPosition.ToString());
		Send("helpers/areas", "BCSetXyzs");
		Assert.Equal(new Vector3(1024, 60.5f, 35434).ToString(), At("helpers/areas/a0").localPosition.ToString());
		Assert.Equal("nosh", At("helpers/mat").GetComponent<Renderer>().material.name);
		Assert.True(At("helpers/music").GetComponent<AudioSource>().isPlaying);

		// With 3 pieces the end lies 3 * 2.82 + 2.52 along, since 8.46 is 3 * 2.82.
		Send("helpers/hill", "BCSetHill", 3);
		Assert.Equal(new Vector3(8.46f + 2.52f, 0, 0).ToString(), At("helpers/hill/end").localPosition.ToString());
		Assert.Equal(new Vector3(2.82f, 0, 0).ToString(), At("helpers/hill/h(Clone)").localPosition.ToString());
	}
}
