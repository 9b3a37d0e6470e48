/*
 * Plays the example's scenes through Play, holding keys and running frames, then checks scene
 * objects, the engine's log and draw list, and the ZScript counters. Each test opens with
 * Play.Load, which clears held keys, the menu, cursor lock and quit flags, loads the scene, runs
 * 25 frames and clears the log. Frame counts are the timing: Play.Hold(key, n) costs n frames held
 * plus one released, and every Frames call fails the test if a log line mentions an exception. The
 * assembly attribute in Play.cs runs tests one at a time, since they all share the static Engine.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of ../shared/jobs.md, played from the example's scenes.
/// </summary>
public class JobTests
{
	[Fact]
	public void IntroFadesToEachPanelThenLoadsMain()
	{
		Play.Load("intro");
		// Space is held one frame and released on the next, so the second panel has to be drawn 32
		// frames after the first press.
		Play.Hold(KeyCode.Space);
		Play.Frames(30);
		Assert.True(Play.Drew("intro2"));
		Play.Frames(30);
		// Two more presses, with waits between them, carry the intro through to the level load.
		Play.Hold(KeyCode.Space);
		Play.Frames(60);
		Play.Hold(KeyCode.Space);
		Play.Frames(30);
		Assert.Equal("main", Application.loadedLevelName);
	}

	[Fact]
	public void WalkLookAndCrouch()
	{
		Play.Load("main");
		// W is held for 25 frames, then released for one.
		Play.Hold(KeyCode.W, 25);
		Assert.True(Play.player.position.z > 1);
		Assert.True(Play.Logged("sound Footstep"));
		// While walking, the view model's local x has to have moved off 0.3, to three decimals.
		Assert.NotEqual(0.3f, GameObject.Find("ViewModel").transform.localPosition.x, 3);
		// Before any click, three frames of RightArrow leave the yaw at 0. After Click(400, 300),
		// the same hold turns the player 15 degrees.
		Play.Hold(KeyCode.RightArrow, 3);
		Assert.Equal(0, Play.player.eulerAngles.y, 1);
		Play.Click(400, 300);
		Play.Hold(KeyCode.RightArrow, 3);
		Assert.Equal(15, Play.player.eulerAngles.y, 1);
		// C is added and never removed, so it stays held through the 60 frames that the crouch
		// height needs.
		Engine.keys.Add(KeyCode.C);
		Play.Frames(60);
		Assert.Equal(0.8f, Play.player.GetComponent<CharacterController>().height, 1);
	}

	[Fact]
	public void SightsNarrowTheViewAndTheRecoil()
	{
		Play.Load("main");
		// Mouse1 stays held until Engine.keys.Clear, so the sights stay up for the whole 60
		// frames.
		Engine.keys.Add(KeyCode.Mouse1);
		Play.Frames(60);
		Assert.True(Camera.main.fieldOfView < 31);
		Assert.True(DrawsReticle.sighted);
		Assert.Equal(0.2f, Play.Get<Weapon>("Player").recoilEffect, 3);
		Engine.keys.Clear();
		Play.Frames(60);
		Assert.True(Camera.main.fieldOfView > 59);
	}

	[Fact]
	public void PushAndKnifeReachTheUnitInFrontHalfASecondApart()
	{
		Play.Load("main");
		PlayerControl control = Play.Get<PlayerControl>("Player");
		// The push moves PushableBox to z 11; RuleTests shows it resting at z 10.
		Play.Put("Player", 0, 1, 8.5f);
		Play.Hold(KeyCode.E);
		Play.Frames(2);
		Assert.Equal("push", control.ani.playing);
		Assert.Equal(11, GameObject.Find("PushableBox").transform.position.z, 3);
		// The log is cleared so that any "hit" can only come from the knife.
		Engine.log.Clear();
		Play.Hold(KeyCode.Mouse0);
		// The knife is pressed 4 frames after the push press and checked 11 frames after it: the
		// push still plays and nothing is hit. After 20 more frames the second press lands at
		// frame 32, past 25 frames, and the knife connects.
		Play.Frames(5);
		Assert.Equal("push", control.ani.playing);
		Assert.False(Play.Logged("hit"));
		Play.Frames(20);
		Play.Hold(KeyCode.Mouse0);
		Play.Frames(5);
		Assert.StartsWith("s", control.ani.playing);
		Assert.True(Play.Logged("hit"));
	}

	[Fact]
	public void StabbedVillagerTurnsRedAndPushedOneGetsUpAgain()
	{
		Play.Load("main");
		// The test reads the counter's starting value, so the check is for a rise of exactly one,
		// whatever the scene starts with.
		float bad = ZScript.Get("BadPoints");
		Play.Put("Villager", 0, 1, 2);
		Play.Hold(KeyCode.Mouse0);
		Play.Frames(3);
		Assert.Equal(bad + 1, ZScript.Get("BadPoints"));
		Assert.True(Play.Logged("sound Death"));
		Assert.Equal(0.5f, Play.Get<Renderer>("VillagerBody(Clone)").materials[0].color.g, 3);
		// The scene is reloaded so that the push case starts from a live villager.
		Play.Load("main");
		Play.Put("Villager", 0, 1, 2);
		Play.Hold(KeyCode.E);
		Play.Frames(3);
		Assert.True(Play.Logged("sound Thump"));
		Assert.NotNull(Play.Get<StunnedVillager>("VillagerBody(Clone)"));
		// Once the stunned body has been up for 150 frames, it is swapped back for a live Villager
		// clone, and BadPoints stays at its earlier value.
		Play.Frames(150);
		Assert.NotNull(GameObject.Find("Villager(Clone)"));
		Assert.Null(GameObject.Find("VillagerBody(Clone)"));
		Assert.Equal(bad + 1, ZScript.Get("BadPoints"));
	}

	[Fact]
	public void VillagerChasesGrabsAndStabsUntilTheFifthFire()
	{
		Play.Load("main");
		Transform villager = Play.Put("Villager", -10, 1, 0);
		PlayerControl control = Play.Get<PlayerControl>("Player");
		Mortal hp = Play.Get<Mortal>("Player");
		// After 130 frames the villager, placed at x -10, has reached and grabbed the player. Only
		// one drawn item is 160 wide, and Hint() below reads that same width.
		Play.Frames(130);
		Assert.True(control.grabbed);
		Assert.True(Play.Get<Hint>("HintGrabbed").showing);
		Assert.Single(Engine.drawn.FindAll(d => d.rect.width == 160));
		Vector3 at = Play.player.position;
		// While grabbed, 30 frames of W leave the position unchanged.
		Play.Hold(KeyCode.W, 30);
		Assert.Equal(at, Play.player.position);
		Assert.True(hp.hp < 10);
		Assert.True(Play.Logged("sound Flesh_Hit"));
		// Each Hold is one press. The first four leave the grab in place, and the fifth breaks it.
		for(int i = 0; i < 4; i++) Play.Hold(KeyCode.Mouse0);
		Assert.True(control.grabbed);
		Play.Hold(KeyCode.Mouse0);
		Assert.False(control.grabbed);
		// The villager stands where the player does, and the knife still reaches it.
		Play.Hold(KeyCode.Mouse0);
		Play.Frames(3);
		Assert.NotNull(GameObject.Find("VillagerBody(Clone)"));
	}

	[Fact]
	public void SpiderWakesCapturesItsPreyThenStabsThePlayer()
	{
		Play.Load("main");
		// At z -12 the spider leaves Prey alone. At z -8 it takes Prey within 60 frames and
		// carries the riding villager as a child.
		Play.Put("Player", 30, 1, -12);
		Play.Frames(50);
		Assert.NotNull(GameObject.Find("Prey"));
		Play.Put("Player", 30, 1, -8);
		Play.Frames(60);
		Assert.Null(GameObject.Find("Prey"));
		Assert.Equal(GameObject.Find("Spider").transform, GameObject.Find("RidingVillager(Clone)").transform.parent);
		Play.Frames(100);
		Assert.True(Play.Get<Mortal>("Player").hp < 10);
	}

	[Fact]
	public void PushesFreeTheRockVillagerDropTheRopeVillagerAndSwingDoors()
	{
		Play.Load("main");
		// Both counters are read up front. The rock push adds a good point, the rope push a bad
		// point, and the spider knifed later adds a second good point.
		float good = ZScript.Get("GoodPoints"), bad = ZScript.Get("BadPoints");
		Transform rock = GameObject.Find("Rock").transform;
		Play.Put("Player", 0, 1, 16);
		Play.Hold(KeyCode.E);
		Play.Frames(30);
		Assert.NotNull(GameObject.Find("FreedVillager(Clone)"));
		Assert.Equal(good + 1, ZScript.Get("GoodPoints"));
		Assert.True(rock.position.z > 19.5f);

		Play.Put("Player", 0, 1, 24.5f);
		Play.Hold(KeyCode.E);
		Play.Frames(3);
		Assert.Equal(bad + 1, ZScript.Get("BadPoints"));
		Transform body = GameObject.Find("HangedBody(Clone)").transform;
		Assert.Equal(body.GetComponent<Collider>(), Play.Get<InteractiveCloth>("RopeHanger").attached[0]);
		Assert.False(Play.Get<AudioSource>("RopeHanger").isPlaying);
		// After 300 frames the hanged body has come down to y 0.5, and GameJamDude sits at the
		// same position.
		Play.Frames(300);
		Assert.Equal(0.5f, body.position.y, 2);
		Assert.Equal(body.position, GameObject.Find("GameJamDude").transform.position);

		Door door = Play.Get<Door>("Door");
		Play.Put("Player", 0, 1, 32.5f);
		Play.Hold(KeyCode.E);
		Play.Frames(55);
		Assert.True(door.opened);
		Assert.True(Play.Logged("sound Scrape"));
		// Pushing again from the other side closes the door.
		Play.Put("Player", -1, 1, 31.5f);
		Play.Hold(KeyCode.E);
		Play.Frames(55);
		Assert.False(door.opened);
		// With distance set to 45, a push opens the door within 30 frames, and the hinge ends at a
		// yaw of 45.
		door.distance = 45;
		Play.Put("Player", 0, 1, 32.5f);
		Play.Hold(KeyCode.E);
		Play.Frames(30);
		Assert.True(door.opened);
		Assert.Equal(45, GameObject.Find("DoorHinge").transform.eulerAngles.y, 1);

		// A spider knifed as it comes out dies there, a still corpse.
		Play.Put("Player", 0, 1, 40.5f);
		// The push at z 40.5 comes 47 frames before the knife from z 41.6. The corpse's y rounds
		// to 0.
		Play.Hold(KeyCode.E);
		Play.Frames(47);
		Play.Put("Player", 0, 1, 41.6f);
		Play.Hold(KeyCode.Mouse0);
		Play.Frames(50);
		Assert.Equal(good + 2, ZScript.Get("GoodPoints"));
		Assert.Equal(0, GameObject.Find("Spider(Clone)").transform.position.y, 0);
		TrapDoor trapDoor = Play.Get<TrapDoor>("TrapDoor");
		// A push from (-1, 39.5) leaves the trap door's opened flag false.
		trapDoor.distance = 45;
		Play.Put("Player", -1, 1, 39.5f);
		Play.Hold(KeyCode.E);
		Play.Frames(30);
		Assert.False(trapDoor.opened);
	}

	[Fact]
	public void TripWireRaisesTheSpikeWhichSounds()
	{
		Play.Load("main");
		Transform spike = GameObject.Find("Spike").transform;
		// Left alone for 60 frames, the spike stays at y 0. Moving the player to z 50 raises it.
		Play.Frames(60);
		Assert.Equal(0, spike.position.y);
		Play.Put("Player", 0, 1, 50);
		Play.Frames(60);
		Assert.True(spike.position.y > 1);
		Assert.True(Play.Logged("sound Spike"));
	}

	[Fact]
	public void SignsShowForALeadOfFive()
	{
		Play.Load("main");
		Renderer good = Play.Get<Renderer>("GoodSign"), bad = Play.Get<Renderer>("BadSign");
		// Adds 5 - good + bad, so GoodPoints becomes BadPoints + 5. For example, good 2 and bad 1
		// add 4, giving good 6. Each sign updates within one frame.
		ZScript.Add("GoodPoints", 5 - ZScript.Get("GoodPoints") + ZScript.Get("BadPoints"));
		Play.Frames(1);
		Assert.True(good.enabled);
		Assert.False(bad.enabled);
		// One more bad point cuts the lead to 4 and hides the good sign. Nine more put bad ahead
		// by 5 and show the bad sign.
		ZScript.Add("BadPoints", 1);
		Play.Frames(1);
		Assert.False(good.enabled);
		ZScript.Add("BadPoints", 9);
		Play.Frames(1);
		Assert.True(bad.enabled);
	}

	[Fact]
	public void EggTossWithMoreGoodPointsLoadsTheGoodEnd()
	{
		Play.Load("main");
		// Sets a good lead of exactly one, the same way as in SignsShowForALeadOfFive.
		ZScript.Add("GoodPoints", 1 - ZScript.Get("GoodPoints") + ZScript.Get("BadPoints"));
		PlayerControl control = Play.Get<PlayerControl>("Player");
		Play.Put("Player", 0, 1, 58);
		Play.Frames(1);
		Assert.True(control.canTossEgg);
		Play.Hold(KeyCode.Mouse0);
		Assert.Equal("eggtoss", control.ani2.playing);
		// The toss stays in main for 95 frames and reaches goodEnd within 10 more.
		Play.Frames(95);
		Assert.Equal("main", Application.loadedLevelName);
		Play.Frames(10);
		Assert.Equal("goodEnd", Application.loadedLevelName);
		Assert.True(Play.Logged("loading good ending"));
	}

	[Fact]
	public void PauseMenuRebindsResumesAndQuits()
	{
		Play.Load("main");
		Play.Hold(KeyCode.Escape);
		Assert.True(Daemon.menuUp);
		Assert.False(Screen.lockCursor);
		Assert.True(Play.Drew("Forward") && Play.Drew("W"));
		// Clicking the Space button waits for a key. Pressing K binds Jump's first slot to K.
		Play.Click(Center("Space").x, Center("Space").y);
		Assert.True(Engine.drawn.Exists(d => d.text.StartsWith("Awaiting input")));
		Play.Hold(KeyCode.K);
		Assert.Equal(KeyCode.K, InputWrapper.bindings["Jump"][0]);
		// InputWrapper.bindings is static and Play.Load does not reset it, so the binding is put
		// back for later tests.
		InputWrapper.bindings["Jump"][0] = KeyCode.Space;
		Play.Click(Center("Resume").x, Center("Resume").y);
		Assert.False(Daemon.menuUp);
		Assert.True(Screen.lockCursor);
		Play.Hold(KeyCode.Escape);
		Play.Click(Center("Quit").x, Center("Quit").y);
		Assert.True(Engine.quit);
	}

	static Vector2 Center(string text)
	{
		// Takes the first Button drawn with that exact text and returns its rect's centre. For
		// example, x 100, y 200, width 80 and height 20 give (140, 210).
		Rect r = Engine.drawn.Find(d => d.kind == "Button" && d.text == text).rect;
		return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
	}

	[Fact]
	public void HudShowsReloadHpWarningFadeAndHint()
	{
		Play.Load("main");
		// Just after the load the screen fade is still above 0.7, and 85 frames later it is gone.
		Assert.True(Fade() > 0.7f);
		// During the reload, 72 items are drawn with green 0.6. Later, 72 are drawn in the
		// green-1, blue-0.3 colour, and then none of them is visible.
		Play.Hold(KeyCode.R);
		Play.Frames(20);
		Assert.Equal(72, Engine.drawn.FindAll(d => d.color.g == 0.6f).Count);
		Play.Frames(35);
		Assert.Equal(72, Engine.drawn.FindAll(d => d.color.g == 1 && d.color.b == 0.3f).Count);
		Play.Frames(30);
		Assert.DoesNotContain(Engine.drawn, d => d.color.b == 0.3f && d.color.a > 0);
		Assert.Equal(0, Fade());

		float healthy = Warning();
		// Dropping hp to 2 raises the warning's peak alpha by more than 0.5.
		Play.Get<Mortal>("Player").hp = 2;
		Assert.True(Warning() > healthy + 0.5f);

		// The hint fades in at z 5 and out at z 0. Back at z 5 it stays hidden.
		Play.Put("Player", 0, 1, 5);
		Play.Frames(30);
		Assert.True(Hint() > 0.9f);
		Play.Put("Player", 0, 1, 0);
		Play.Frames(30);
		Assert.True(Hint() < 0.6f);
		Play.Put("Player", 0, 1, 5);
		Play.Frames(30);
		Assert.True(Hint() <= 0);
	}

	/// <summary>
	/// Fade reads the first 800-wide "pixel" draw, and Hint reads the last 160-wide one.
	/// </summary>
	static float Fade() { return Engine.drawn.Find(d => d.text == "pixel" && d.rect.width == 800).color.a; }
	static float Hint() { return Engine.drawn.FindLast(d => d.text == "pixel" && d.rect.width == 160).color.a; }

	/// <summary>
	/// The hp warning's strongest alpha over one pulse.
	/// </summary>
	static float Warning()
	{
		// Samples one frame at a time for 50 frames and keeps the highest alpha. Starting at
		// float.MinValue lets the first sample always win.
		float most = float.MinValue;
		for(int i = 0; i < 50; i++) {
			Play.Frames(1);
			most = Mathf.Max(most, Engine.drawn.Find(d => d.text == "hpwarn").color.a);
		}
		return most;
	}

	[Fact]
	public void StabbedToDeathTheCameraDropsAndControlsStop()
	{
		Play.Load("main");
		// Ten Stabbed broadcasts take the player's hp down to death within one frame. The camera
		// comes loose with its own Rigidbody, and W no longer moves the player.
		for(int i = 0; i < 10; i++) Play.player.Broadcast("Stabbed");
		Play.Frames(1);
		Transform cam = GameObject.Find("Camera").transform;
		Assert.Null(cam.parent);
		Assert.NotNull(cam.GetComponent<Rigidbody>());
		Assert.True(Play.Logged("sound Death"));
		Vector3 at = Play.player.position;
		Play.Hold(KeyCode.W, 20);
		Assert.Equal(at, Play.player.position);
		Assert.NotEqual(new Vector3(0, 1, 0), cam.position);
	}

	[Fact]
	public void RigidbodyPlayerStartsAtRespawnWalksTurnsAndStepsUp()
	{
		Play.Load("walk");
		// The walk scene's rigidbody player starts at (0, 1, 0), facing +z.
		Assert.Equal(new Vector3(0, 1, 0), Play.player.position);
		Assert.True(Play.player.GetComponentInChildren<Camera>().transform.forward.z > 0.99f);
		Play.Hold(KeyCode.W, 100);
		Assert.True(Play.player.position.z > 4);
		// After 100 frames of W, the player's y is 1.3, which means it has stepped up.
		Assert.Equal(1.3f, Play.player.position.y, 2);
		Play.Hold(KeyCode.D, 10);
		Assert.True(Play.player.position.x > 0.1f);
		Play.Hold(KeyCode.RightArrow, 5);
		// Five frames of RightArrow end at a yaw of 215, and 20 frames of UpArrow end at a camera
		// pitch of 271.
		Assert.Equal(215, Play.player.eulerAngles.y, 1);
		Play.Hold(KeyCode.UpArrow, 20);
		Assert.Equal(271, Play.player.GetComponentInChildren<Camera>().transform.eulerAngles.x, 1);
		Rigidbody body = Play.player.GetComponent<Rigidbody>();
		Play.Hold(KeyCode.Space);
		float rising = body.velocity.y;
		// The first Space press leaves the body rising. The second is read as the upward speed
		// falls.
		Assert.True(rising > 0 && Play.player.position.y > 1.35f);
		Play.Hold(KeyCode.Space);
		Assert.True(body.velocity.y < rising);
		// Turned a quarter, it walks onto the ledge from its side.
		Play.Put("Player", 4, 1, 7).rotation = Quaternion.Euler(0, 90, 0);
		// Velocity is zeroed so that the jump's motion doesn't carry into the side walk.
		body.velocity = Vector3.zero;
		Play.Hold(KeyCode.W, 60);
		Assert.Equal(1.3f, Play.player.position.y, 2);
	}

	[Fact]
	public void LevelHelpersHideSetSpawnAndIdle()
	{
		Play.Load("main");
		Play.Frames(1);
		// TowerTop's renderer stays hidden until the player reaches z 70.
		Renderer top = Play.Get<Renderer>("TowerTop");
		Assert.False(top.enabled);
		Play.Put("Player", 0, 1, 70);
		Play.Frames(1);
		Assert.True(top.enabled);
		// The fence holds five Post clones, and Fence's sixth child transform sits at (-5, 0, 16).
		Assert.Equal(5, System.Array.FindAll(Object.FindObjectsOfType(typeof(Transform)), t => t.name == "Post(Clone)").Length);
		Assert.Equal(new Vector3(-5, 0, 16), GameObject.Find("Fence").transform.Find("Post(Clone)").parent.GetComponentsInChildren<Transform>()[5].position);
		Assert.Equal("Idle", Play.Get<Animation>("Idler").playing);
		Assert.Equal(0.1f, Play.Get<Animation>("Idler")["Idle"].speed);
		// Rubble's mesh name is the same after a reload.
		string mesh = Play.Get<MeshFilter>("Rubble").mesh.name;
		Play.Load("main");
		Play.Frames(1);
		Assert.Equal(mesh, Play.Get<MeshFilter>("Rubble").mesh.name);
	}

	[Fact]
	public void EquippingAWeaponSetsTheBaseRecoilEffect()
	{
		Play.Load("main");
		Item item = new Item { type = "Weapon" };
		// A Weapon item's recoilEffect stat of 3 becomes the base recoil once Equip is broadcast
		// to the player.
		item.stats["recoilEffect"] = 3;
		Play.Frames(1);
		Play.player.gameObject.BroadcastMessage("Equip", item, SendMessageOptions.DontRequireReceiver);
		Play.Frames(1);
		Assert.Equal(3, Play.Get<Weapon>("Player").recoilEffect);
	}
}
