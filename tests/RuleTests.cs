/*
 * Tests the branches behind the jobs in JobTests that those tests never reach: clearing and timing
 * out a binding, sprinting and double-tap running, knifing the trapped villagers, spider scoring,
 * the bad ending, a villager dying only once, and attacks during a reload. These tests drive the
 * scenes through Play in the same way, and they compare counters against values read at the start.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on, where a job's test doesn't take that path.
/// </summary>
public class RuleTests
{
	[Fact]
	public void EscapeClearsABindingAndPollingGivesUpAfterFiveSeconds()
	{
		Play.Load("main");
		Play.Hold(KeyCode.Escape);
		Rect key = Engine.drawn.Find(d => d.kind == "Button" && d.text == "Space").rect;
		// Escape while waiting for a key clears Jump's binding and leaves the menu up.
		Play.Click(key.x + 1, key.y + 1);
		Play.Hold(KeyCode.Escape);
		Assert.Empty(InputWrapper.GetHardwareNames("Jump"));
		Assert.True(Daemon.menuUp);
		Play.Click(key.x + 1, key.y + 1);
		// A second wait still shows "Awaiting input" after 240 frames and gives up to "None" by
		// 260.
		Play.Frames(240);
		Assert.True(Engine.drawn.Exists(d => d.text.StartsWith("Awaiting input")));
		Play.Frames(20);
		Assert.True(Play.Drew("None"));
		// Puts Space back into the static binding for later tests.
		InputWrapper.bindings["Jump"][0] = KeyCode.Space;
	}

	[Fact]
	public void SprintIsFasterAndOnlyADoubleTapRuns()
	{
		Play.Load("main");
		Play.Hold(KeyCode.W, 50);
		float walked = Play.player.position.z;
		// LeftShift stays held for the second 50-frame walk, which must cover more than 1.3 times
		// the first walk's distance.
		Engine.keys.Add(KeyCode.LeftShift);
		Play.Hold(KeyCode.W, 50);
		Assert.True(Play.player.position.z - walked > walked * 1.3f);
		PlayerControl control = Play.Get<PlayerControl>("Player");
		Assert.False(control.running);
		// Two single-frame W taps start a run, which ends within 15 frames.
		Play.Hold(KeyCode.W);
		Play.Hold(KeyCode.W);
		Assert.True(control.running);
		Play.Frames(15);
		Assert.False(control.running);
	}

	[Fact]
	public void KnifeTurnsTheRockVillagerRedAndCutsTheRopeVillagerFree()
	{
		Play.Load("main");
		float good = ZScript.Get("GoodPoints"), bad = ZScript.Get("BadPoints");
		Play.Put("Player", 0, 1, 16);
		Play.Hold(KeyCode.Mouse0);
		Play.Frames(3);
		Assert.Equal(bad + 1, ZScript.Get("BadPoints"));
		Assert.Equal(0.5f, GameObject.Find("RockTrap").transform.Find("Villager").GetComponent<Renderer>().materials[0].color.g, 3);
		Assert.Null(GameObject.Find("FreedVillager(Clone)"));
		// Waiting 25 frames lets the next knife fire, and it cuts the rope villager free instead
		// of killing it.
		Play.Frames(25);
		Play.Put("Player", 0, 1, 24.5f);
		Play.Hold(KeyCode.Mouse0);
		Play.Frames(3);
		Assert.Equal(good + 1, ZScript.Get("GoodPoints"));
		Assert.NotNull(GameObject.Find("FreedVillager(Clone)"));
		Assert.False(Play.Get<AudioSource>("RopeHanger").isPlaying);
		Assert.Null(GameObject.Find("RopeTrap"));
		Assert.Null(GameObject.Find("HangedBody(Clone)"));
	}

	[Fact]
	public void SpiderKilledBeforeCaptureScoresGoodAfterItBadAndAPushOnlyStopsIt()
	{
		Play.Load("main");
		float good = ZScript.Get("GoodPoints"), bad = ZScript.Get("BadPoints");
		// At z -1.5, before any capture, the knife adds a good point, turns the spider upside down
		// and removes its SpiderAI.
		Play.Put("Player", 30, 1, -1.5f);
		Play.Hold(KeyCode.Mouse0);
		Play.Frames(3);
		Assert.Equal(good + 1, ZScript.Get("GoodPoints"));
		Transform spider = GameObject.Find("Spider").transform;
		Assert.Equal(-1, (spider.rotation * Vector3.up).y, 3);
		Assert.Null(spider.GetComponent<SpiderAI>());

		Play.Load("main");
		Play.Put("Player", 30, 1, -8);
		Play.Frames(60);
		Spider hunter = Play.Get<Spider>("Spider");
		// After a capture, a knife Hit adds a bad point instead.
		hunter.Hit(new Attack("Knife", 1));
		Assert.Equal(bad + 1, ZScript.Get("BadPoints"));

		Play.Load("main");
		Play.Put("Player", 30, 1, -8);
		hunter = Play.Get<Spider>("Spider");
		// A push Hit removes SpiderAI but leaves Prey in place and the spider still.
		hunter.Hit(new Attack("Push", 1));
		Play.Frames(1);
		Vector3 at = hunter.transform.position;
		Play.Frames(30);
		Assert.Null(hunter.GetComponent<SpiderAI>());
		Assert.NotNull(GameObject.Find("Prey"));
		Assert.Equal(at, hunter.transform.position);
	}

	[Fact]
	public void EggTossWithoutAGoodLeadLoadsTheBadEndAndLeavingDisarms()
	{
		Play.Load("main");
		// Adds good - bad to BadPoints, making the counters equal. For example, good 3 and bad 1
		// add 2, giving bad 3.
		ZScript.Add("BadPoints", ZScript.Get("GoodPoints") - ZScript.Get("BadPoints"));
		PlayerControl control = Play.Get<PlayerControl>("Player");
		Play.Put("Player", 0, 1, 58);
		Play.Frames(1);
		// Walking back from z 58 to z 50 clears canTossEgg.
		Play.Put("Player", 0, 1, 50);
		Play.Frames(1);
		Assert.False(control.canTossEgg);
		Play.Put("Player", 0, 1, 58);
		Play.Hold(KeyCode.Mouse0);
		Play.Frames(105);
		Assert.Equal("badEnd", Application.loadedLevelName);
		Assert.True(Play.Logged("loading bad ending"));
	}

	[Fact]
	public void VillagerDiesOnceAndItsDeathLetsThePlayerGo()
	{
		Play.Load("main");
		float bad = ZScript.Get("BadPoints");
		Play.Put("Villager", 0, 1, 3);
		Play.Frames(80);
		PlayerControl control = Play.Get<PlayerControl>("Player");
		Assert.True(control.grabbed);
		Villager villager = Play.Get<Villager>("Villager");
		// The second Hit finds the villager already dead: BadPoints rises only once, and the grab
		// is released.
		villager.Hit(new Attack("Knife", 1));
		villager.Hit(new Attack("Knife", 1));
		Assert.False(control.grabbed);
		Assert.Equal(bad + 1, ZScript.Get("BadPoints"));
	}

	[Fact]
	public void NoAttackLeavesWhileTheWeaponReloads()
	{
		Play.Load("main");
		Play.Put("Player", 0, 1, 8.5f);
		// R starts a reload before the push and the knife.
		Play.Hold(KeyCode.R);
		Play.Hold(KeyCode.E);
		Play.Frames(40);
		Play.Hold(KeyCode.Mouse0);
		Play.Frames(14);
		// The push is refused for the 0.5 s rule; no attack left over from the reload fires.
		Play.Hold(KeyCode.E);
		Play.Frames(5);
		// The box stays at z 10, and nothing is logged as hit.
		Assert.Equal(10, GameObject.Find("PushableBox").transform.position.z);
		Assert.False(Play.Logged("hit"));
	}
}
