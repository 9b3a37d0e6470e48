/*
 * Builds each level in code and registers it under a name in Engine.scenes, where Engine.Load
 * finds it; Load clears the old objects, runs the builder and then sends Awake. Builders compose
 * four helpers: Make places an empty object, Shape adds a Renderer, Box adds a sized BoxCollider
 * and returns it, and Prefab marks an object as a prefab. Prefabs stay out of the scene and are
 * handed to scripts as Transforms for them to copy. The main level lays its set pieces along +z,
 * from the pushable box at z 10 to the tower at z 90.
 */
using UnityEngine;

/// <summary>
/// The game's scenes, built in code where Unity would load scene files. See the README's map.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// The intro has three panels and uses StorryBord; both endings have two panels, use
		// StorryBorad, and add a two-second FadeIn.
		Engine.scenes["intro"] = () => Story<StorryBord>("intro", 3);
		Engine.scenes["goodEnd"] = () => { Story<StorryBorad>("good", 2); Make("FadeIn", 0, 0, 0).AddComponent<FadeIn>().fadeTime = 2; };
		Engine.scenes["badEnd"] = () => { Story<StorryBorad>("bad", 2); Make("FadeIn", 0, 0, 0).AddComponent<FadeIn>().fadeTime = 2; };
		Engine.scenes["walk"] = Walk;
		Engine.scenes["main"] = MainLevel;
	}

	/// <summary>
	/// Each panel is a 1x1 texture named after the scene and numbered from 1; Story("good", 2)
	/// makes good1 and good2.
	/// </summary>
	static void Story<T>(string name, int count) where T : MonoBehaviour, new()
	{
		Texture2D[] panels = new Texture2D[count];
		for(int i = 0; i < count; i++) panels[i] = new Texture2D(1, 1) { name = name + (i + 1) };
		T story = Make("Storyboard", 0, 0, 0).AddComponent<T>();
		// The two storyboards are one script under two names.
		if(story is StorryBord) { (story as StorryBord).panels = panels; (story as StorryBord).fadeTime = 0.5f; }
		else { (story as StorryBorad).panels = panels; (story as StorryBorad).fadeTime = 0.5f; }
	}

	/// <summary>
	/// The floor's box is centred at y -0.5 and is 1 high, so its top is y 0; the ledge spans y 0
	/// to 0.3.
	/// </summary>
	static void Walk()
	{
		Box(Make("Floor", 0, -0.5f, 0), 400, 1, 400);
		Box(Make("Ledge", 0, 0.15f, 7), 4, 0.3f, 6);
		GameObject spawn = Make("Respawn", 0, 1, 0);
		spawn.tag = "Respawn";
		spawn.transform.rotation = Quaternion.Euler(0, 180, 0);
		GameObject player = Make("Player", 0, 3, -10);
		player.AddComponent<Rigidbody>().drag = 5;
		Box(player, 1, 2, 1);
		player.AddComponent<Player>();
		// Player.cs takes the body's -forward as its front, so the camera looks that way.
		Make("Camera", 0, 3.8f, -10, player.transform).AddComponent<Camera>().transform.rotation = Quaternion.Euler(0, 180, 0);
	}

	/// <summary>
	/// Three shared prefabs are made first, so that villagers, traps and spiders can all point at
	/// the same objects.
	/// </summary>
	static void MainLevel()
	{
		Box(Make("Floor", 0, -0.5f, 0), 400, 1, 400);
		Transform freed = Prefab("FreedVillager");
		Transform corpse = Prefab("VillagerBody");
		Transform riding = Prefab("RidingVillager");

		GameObject player = Make("Player", 0, 1, 0);
		player.AddComponent<CharacterController>();
		// The MainCamera tag is what Camera.main looks for, and SoundMaster.Play takes its
		// position from it; the Camera component is added further down.
		GameObject cam = Make("Camera", 0, 1.8f, 0, player.transform);
		cam.tag = "MainCamera";
		GameObject view = Make("ViewModel", 0.3f, 1.5f, 0.5f, cam.transform);
		// There are two arm chains under the view model, arm and eggArm. Each holds a child named
		// armActual that carries the Animator.
		Make("armActual", 0.3f, 1.5f, 0.5f, Make("arm", 0.3f, 1.5f, 0.5f, view.transform).transform).AddComponent<Animator>();
		Make("armActual", -0.3f, 1.5f, 0.5f, Make("eggArm", -0.3f, 1.5f, 0.5f, view.transform).transform).AddComponent<Animator>();
		player.AddComponent<PlayerControl>().viewModel = view.AddComponent<ViewModel>();
		player.AddComponent<PlayerUnit>();
		player.AddComponent<Mortal>();
		// The projectile is a prefab with a 0.5 trigger box and a Rigidbody without gravity;
		// Weapon.Fire copies it at the player.
		GameObject shot = Engine.Prefab(Make("Projectile", 0, 0, 0));
		Box(shot, 0.5f, 0.5f, 0.5f).isTrigger = true;
		shot.AddComponent<Rigidbody>().useGravity = false;
		shot.AddComponent<DealsDamageOnce>();
		player.AddComponent<Weapon>().projectile = shot.transform;
		player.AddComponent<VisualHp>();
		cam.AddComponent<Camera>();
		cam.AddComponent<PlayerCamera>();
		cam.AddComponent<DrawsReticle>();
		cam.AddComponent<DrawsReload>();
		// Engine.Call skips disabled behaviours, so this hint gets no Start or Update until it is
		// turned on.
		Hint grabbedHint = Make("HintGrabbed", 0, 0, 0).AddComponent<Hint>();
		grabbedHint.image = GUIF.pixel;
		// PlayerControl drives this hint itself.
		grabbedHint.enabled = false;
		GameObject hint = Make("HintZone", 0, 1, 5);
		Box(hint, 4, 2, 2).isTrigger = true;
		hint.AddComponent<Hint>().image = GUIF.pixel;
		Make("Daemon", 0, 0, 0).AddComponent<Daemon>();
		Make("FadeIn", 0, 0, 0).AddComponent<FadeIn>().fadeTime = 2;

		// The villager at x -30 is live. The one at x 0 becomes the prefab that Resources.Load
		// serves under "Villager".
		Villager(-30, 0, corpse);
		Engine.prefabs["Villager"] = Engine.Prefab(Villager(0, 0, corpse));
		Spider(30, 0, Shape("Prey", 30, 1, 6).transform, riding);

		Box(Shape("PushableBox", 0, 0.5f, 10), 1, 1, 1).gameObject.AddComponent<PushableBox>();

		GameObject rockTrap = Make("RockTrap", 0, 1, 18);
		Box(rockTrap, 2, 2, 2);
		// Both traps get the same FreedVillager prefab.
		rockTrap.AddComponent<RockTrap>().villager = freed;
		Shape("Villager", 0, 1, 18, rockTrap.transform);
		Shape("Rock", 0, 2, 18, rockTrap.transform);

		GameObject hanger = Make("RopeHanger", 0, 4, 26);
		hanger.AddComponent<AudioSource>();
		GameObject ropeTrap = Shape("RopeTrap", 0, 2, 26, hanger.transform);
		hanger.AddComponent<InteractiveCloth>().AttachToCollider(Box(ropeTrap, 1, 3, 1), false, true);
		Shape("Rope", 0, 3.5f, 26, ropeTrap.transform);
		RopeTrap rope = ropeTrap.AddComponent<RopeTrap>();
		rope.villager = freed;
		rope.deadEffect = Prefab("HangedBody");
		// The body shape is made a child of the HangedBody prefab, so it is part of what gets
		// copied.
		Shape("GameJamDude", 0, 0, 0, rope.deadEffect);

		// The door's box is 2 wide and centred at x 0, so its hinge at x -1 sits on its left edge;
		// the trap door is built the same way.
		Box(Shape("Door", 0, 1, 34, Make("DoorHinge", -1, 0, 34).transform), 2, 2, 0.2f).gameObject.AddComponent<Door>();
		GameObject trapDoor = Shape("TrapDoor", 0, 1, 42, Make("TrapDoorHinge", -1, 0, 42).transform);
		Box(trapDoor, 2, 2, 0.2f);
		TrapDoor door = trapDoor.AddComponent<TrapDoor>();
		door.spider = Engine.Prefab(Spider(0, 0, Shape("TrapPrey", 4, 1, 46).transform, riding));
		door.spawner = Make("SpiderSpawner", 0, 0.5f, 44).transform;

		GameObject spike = Shape("Spike", 3, 0, 52);
		// Hover's single default Oscillator has maxVal 0, so at the start the spike gains no
		// height; the trip wire and the spike's audio share this Hover.
		Hover hover = spike.AddComponent<Hover>();
		SpikeAudio spikeAudio = spike.AddComponent<SpikeAudio>();
		spikeAudio.hov = hover;
		spikeAudio.activationVal = 1;
		spikeAudio.audio = "Spike";
		GameObject wire = Make("TripWire", 0, 0.5f, 50);
		Box(wire, 4, 1, 0.5f).isTrigger = true;
		wire.AddComponent<TripWire>().hov = hover;

		GameObject egg = Make("EggTossZone", 0, 1, 58);
		Box(egg, 4, 2, 4).isTrigger = true;
		egg.AddComponent<eggTossEnable>();
		GameObject good = Shape("GoodSign", -3, 2, 62);
		// Both signs start hidden; their Show components decide which one appears.
		good.GetComponent<Renderer>().enabled = false;
		good.AddComponent<ShowsWhenGood>();
		GameObject bad = Shape("BadSign", 3, 2, 62);
		bad.GetComponent<Renderer>().enabled = false;
		bad.AddComponent<ShowsWhenBad>();

		GameObject tower = Make("FarTower", 0, 2, 90);
		tower.AddComponent<DistanceLOD>().distance = 30;
		Shape("TowerTop", 0, 10, 90, tower.transform);
		GameObject rubble = Make("Rubble", 5, 0, 5);
		rubble.AddComponent<MeshFilter>();
		rubble.AddComponent<RandomMesh>().meshes = new System.Collections.Generic.List<Mesh> { new Mesh { name = "RubbleA" }, new Mesh { name = "RubbleB" } };
		// The fence spawns five Post copies, spaced 2 apart along z.
		SpawnsARow fence = Make("Fence", -5, 0, 8).AddComponent<SpawnsARow>();
		fence.obj = Prefab("Post");
		fence.offset = new Vector3(0, 0, 2);
		fence.num = 5;
		Make("Idler", 5, 1, 12).AddComponent<Animation>().gameObject.AddComponent<IdlesOnStart>();
	}

	/// <summary>
	/// CharacterController defaults to a height of 2, so at y 1 its bottom is at y 0, on the
	/// floor's top. With 1 hp, one default Attack (Stab, 1) brings hp to max(1 - 1, 0) = 0, and
	/// Mortal broadcasts Die.
	/// </summary>
	static GameObject Villager(float x, float z, Transform corpse)
	{
		GameObject villager = Make("Villager", x, 1, z);
		villager.AddComponent<CharacterController>();
		villager.AddComponent<Villager>().deadEffect = corpse;
		villager.AddComponent<VillagerAI>();
		Mortal m = villager.AddComponent<Mortal>();
		m.hp = m.maxHp = 1;
		Shape("Body", x, 1, z, villager.transform).AddComponent<Animation>();
		return villager;
	}

	/// <summary>
	/// With a controller height of 1 at y 0.5, the bottom again rests at y 0; 1 hp means one stab
	/// kills it.
	/// </summary>
	static GameObject Spider(float x, float z, Transform prey, Transform riding)
	{
		GameObject spider = Make("Spider", x, 0.5f, z);
		spider.AddComponent<CharacterController>().height = 1;
		spider.AddComponent<Spider>();
		SpiderAI ai = spider.AddComponent<SpiderAI>();
		ai.prey = prey;
		ai.ridingVillager = riding;
		Mortal m = spider.AddComponent<Mortal>();
		m.hp = m.maxHp = 1;
		Shape("Spider", x, 0.5f, z, spider.transform).AddComponent<Animator>();
		return spider;
	}

	/// <summary>
	/// The parent is set first and callers pass world positions: for example, the Walk camera at y
	/// 3.8 sits 0.8 above its player at y 3.
	/// </summary>
	static GameObject Make(string name, float x, float y, float z, Transform parent = null)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Something that shows: it has a Renderer.
	/// </summary>
	static GameObject Shape(string name, float x, float y, float z, Transform parent = null)
	{
		GameObject g = Make(name, x, y, z, parent);
		g.AddComponent<Renderer>();
		return g;
	}

	/// <summary>
	/// This is returned as a Transform because the fields it fills, such as villager and
	/// deadEffect, take Transforms.
	/// </summary>
	static Transform Prefab(string name)
	{
		return Engine.Prefab(Shape(name, 0, 0, 0)).transform;
	}

	/// <summary>
	/// The collider is returned so callers can set isTrigger or reach .gameObject in one
	/// expression.
	/// </summary>
	static BoxCollider Box(GameObject g, float x, float y, float z)
	{
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = new Vector3(x, y, z);
		return box;
	}
}
