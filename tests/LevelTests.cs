/*
 * Builds level scenes with Game and checks, frame by frame, how the cube enemies, the level
 * objects, scoring, explosions, the pause menu, the tutorial, endless spawning and the boss
 * behave. Each test calls Game.Reset, builds a level through Game.Level with an action that adds
 * the pieces under test, and then drives time with StandIn.Frame, Run and Until. Contacts, kills
 * and taps are caused by moving objects by hand: placing one object on another, or dropping a cube
 * to y -11. Tests pick cubes by their index in StandIn.FindAll and rely on that order following
 * the order of creation in the build. Later steps in a test depend on the time, score and kill
 * counts that the earlier steps left behind.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Cube enemy behaviour: how a cube moves, waits, shields, loses hit points, breaks and is counted.
/// </summary>
public class CubeTests
{
	/// <summary>
	/// Level builder for these tests. Game.Scoring always runs before the test's own action, so
	/// every cube it adds finds a ScoreManager and HUD, and a kill can be scored.
	/// </summary>
	static void Level(string scene, System.Action more)
	{
		Game.Level(scene, () => { Game.Scoring(); more(); });
	}

	// A sphere of that type, or another object with that tag, that runs into the cube.
	static GameObject Into(cubeEnemy cube, string tag, playerSphere.PlayerType type = playerSphere.PlayerType.normal)
	{
		// A sphere comes from a fresh prefab of its type. Any other tag gets a plain box, because
		// cubeEnemy here tells hitters apart only by tag.
		GameObject hitter = tag == "playerSphere" ? (GameObject)Object.Instantiate(Game.SpherePrefab(type)) : Game.Box("hitter", Vector3.zero, new Vector3(.5f, .5f, .5f), tag);
		if (hitter.rigidbody == null) hitter.AddComponent<Rigidbody>();
		// Gravity is turned off so the hitter stays exactly where it is placed between frames.
		hitter.rigidbody.useGravity = false;
		// The first frame puts the hitter 3 units toward the camera side of the cube, clear of it.
		// The second frame moves it onto the cube, so the overlap begins in a frame of its own.
		hitter.transform.position = cube.transform.position + new Vector3(0, 0, -3);
		// A sphere is marked launched, so the cube meets it as a sphere in flight and not as one
		// waiting on the lift.
		if (tag == "playerSphere") ((playerSphere)hitter.GetComponent("playerSphere")).sphereState = playerSphere.SphereState.launched;
		StandIn.Frame();
		hitter.transform.position = cube.transform.position;
		StandIn.Frame();
		// The hitter is destroyed and a frame runs, so it cannot touch the same cube, or the next
		// one, again.
		Object.Destroy(hitter);
		StandIn.Frame();
		return hitter;
	}

	/// <summary>
	/// Checks the pusher cycle of a moving cube, the waiting of still and delayed cubes, the shadow
	/// over a gap, and the shielder's shield.
	/// </summary>
	[Fact]
	public void ACubePushesTowardItsTargetAndWaitsWhenStillOrDelayed()
	{
		Game.Reset();
		Level("Level2_3", () => {
			Game.Cube(cubeEnemy.CubeSize.small, new Vector3(4, 0, 20));
			Game.Cube(cubeEnemy.CubeSize.small, new Vector3(-4, 0, 20), cubeEnemy.CubeState.still);
			Game.Cube(cubeEnemy.CubeSize.small, new Vector3(0, 0, 30), cubeEnemy.CubeState.delayed).delayedTime = 3;
			cubeEnemy shielder = Game.Cube(cubeEnemy.CubeSize.shielder, new Vector3(8, 0, 20));
			GameObject shield = Game.Box("cubeShield", Vector3.zero, Vector3.one, "Untagged");
			shield.AddComponent<cubeShield>();
			shielder.cubeShield = StandIn.Prefab(shield);
			Game.Box("gap", new Vector3(4, 0, 15), new Vector3(2, 2, 2), "gap").GetComponent<Collider>().isTrigger = true;
		});
		// The indexes follow the build order: mover, still, delayed, shielder.
		cubeEnemy[] cubes = StandIn.FindAll<cubeEnemy>();
		cubeEnemy mover = cubes[0], still = cubes[1], delayed = cubes[2], shielder = cubes[3];
		Assert.InRange(mover.speed, 1.2f, 1.5f);
		Transform pusher = mover.transform.Find("pusher");
		Assert.True(pusher.gameObject.active);
		Vector3 camera = GameObject.Find("mainCameraParent").transform.position;
		// The pusher's expected place is 0.45 units beyond the cube, along the line from the
		// camera, and 0.78 below. With the camera parent at (0,1,-8) and the cube at (4,0,20), the
		// direction is (4,-1,28)/28.3, so the offset is about (0.064, -, 0.445).
		Vector3 behind = (mover.transform.position - camera).normalized * .45f;
		// Near compares within 0.05 units. An exact Vector3 equality would fail on float rounding.
		Assert.Equal(mover.transform.position + new Vector3(behind.x, -.78f, behind.z), pusher.position + (pusher.position - pusher.position), new Near());
		Vector3 start = pusher.position;
		StandIn.Run(0.5f);
		// In half a second the pusher should climb 0.5 times the cube's speed: 0.6 to 0.75 for
		// speeds from 1.2 to 1.5, checked to one decimal.
		Assert.Equal(0.5f * mover.speed, pusher.position.y - start.y, 1);
		// The check uses horizontal distance only: both points are flattened to y 0 so that the
		// pusher's climb does not count as moving away.
		Assert.True(Vector3.Distance(pusher.position - Vector3.up * pusher.position.y, camera - Vector3.up * camera.y) < Vector3.Distance(start - Vector3.up * start.y, camera - Vector3.up * camera.y));
		// The pusher must sink back to its start within 3 seconds, which shows the push repeats as
		// a cycle.
		Game.Until(() => pusher.position.y < start.y + 0.1f, 3);

		// Still and delayed cubes wait: on layer 15, without a push, until they fall or their delay ends.
		Assert.Equal(15, still.gameObject.layer);
		Assert.False(still.transform.Find("pusher").gameObject.active);
		Assert.Equal(cubeEnemy.CubeState.delayed, delayed.cubeState);
		// Together with the time already run, this passes the delayedTime of 3 set in the build.
		StandIn.Run(2);
		Assert.Equal(cubeEnemy.CubeState.move, delayed.cubeState);
		Assert.Equal(0, delayed.gameObject.layer);
		// A push toward the camera moves the still cube off its spot. The test then expects it to
		// switch to move and leave layer 15.
		still.rigidbody.velocity = new Vector3(0, 0, -4);
		StandIn.Run(1.2f);
		Assert.Equal(cubeEnemy.CubeState.move, still.cubeState);
		Assert.Equal(0, still.gameObject.layer);

		// Over a gap the shadow hides, and it comes back after.
		mover.transform.position = new Vector3(4, 0, 15);
		StandIn.Frame();
		Assert.False(mover.transform.Find("shadowCube").renderer.enabled);
		mover.transform.position = new Vector3(4, 0, 25);
		StandIn.Frame();
		Assert.True(mover.transform.Find("shadowCube").renderer.enabled);

		// The shielder raises a shield toward its target on its third push.
		Game.Until(() => shielder.cubeState == cubeEnemy.CubeState.shielding, 10);
		Assert.Null(GameObject.Find("cubeShield(Clone)"));
		StandIn.Run(2.1f);
		GameObject shieldClone = GameObject.Find("cubeShield(Clone)");
		Assert.NotNull(shieldClone);
		// The shield should stand 3 units from the shielder toward the camera. Only x is compared,
		// to one decimal.
		Vector3 toward = (camera - shielder.transform.position).normalized * 3;
		Assert.Equal(shielder.transform.position.x + toward.x, shieldClone.transform.position.x, 1);
		StandIn.Run(3);
		Assert.Equal(cubeEnemy.CubeState.move, shielder.cubeState);
	}

	/// <summary>
	/// Equality within 0.05 units for Vector3 asserts. GetHashCode returns 0, so every vector falls
	/// in one bucket and only Equals decides.
	/// </summary>
	class Near : System.Collections.Generic.IEqualityComparer<Vector3>
	{
		public bool Equals(Vector3 a, Vector3 b) { return Vector3.Distance(a, b) < 0.05f; }
		public int GetHashCode(Vector3 v) { return 0; }
	}

	/// <summary>
	/// Checks how many hit points each kind of hitter takes, how beaten and fallen cubes are
	/// destroyed and counted, and the kill-count achievements.
	/// </summary>
	[Fact]
	public void HitsTakeHitPointsByWhatHitsAndABeatenCubeBreaksAndCounts()
	{
		Game.Reset();
		Level("Level1_2", () => {
			// Still cubes: no pusher climbs through them.
			Game.Cube(cubeEnemy.CubeSize.large, new Vector3(-30, 0, 20), cubeEnemy.CubeState.still);
			Game.Cube(cubeEnemy.CubeSize.fire, new Vector3(-2, 0, 20), cubeEnemy.CubeState.still).hitPoints = 20;
			Game.Cube(cubeEnemy.CubeSize.huge, new Vector3(2, 0, 20), cubeEnemy.CubeState.still);
			Game.Cube(cubeEnemy.CubeSize.small, new Vector3(6, 0, 20), cubeEnemy.CubeState.still);
			Game.Cube(cubeEnemy.CubeSize.small, new Vector3(0, 0, 61), cubeEnemy.CubeState.still);
			Game.Cube(cubeEnemy.CubeSize.small, new Vector3(10, 0, 20), cubeEnemy.CubeState.still);
		});
		cubeEnemy[] cubes = StandIn.FindAll<cubeEnemy>();
		// Cubes start with hit points of 6 for large, 12 for huge and 2 for small. The fire cube
		// is raised to 20 so that one normal hit can be measured.
		cubeEnemy large = cubes[0], fire = cubes[1], huge = cubes[2], small = cubes[3], far = cubes[4], falling = cubes[5];
		GameManager game = GameManager.instance;

		// A homing sphere takes 2 of the large cube's 6 points, leaving 4. A sphereExplosion and
		// an enemyMini then take 1 each, leaving 2, and an enemyMini2 takes the last 2.
		Into(large, "playerSphere", playerSphere.PlayerType.homing);
		Assert.Equal(4, large.hitPoints);
		Into(large, "sphereExplosion");
		Into(large, "enemyMini");
		Assert.Equal(2, large.hitPoints);
		Into(large, "enemyMini2");
		// Unity's overloaded == makes a destroyed cube compare equal to null.
		Assert.True(large == null);
		Assert.Equal(100, LevelManager.levelScore);
		Assert.Equal(1, game.totalKillCount);
		Assert.True(Game.Sound("cubeExplosionSound1").isPlaying);

		// A heavy sphere takes 4 of the huge cube's 12 points, leaving 8. A boom and a boomMini
		// together take 6 more, leaving 2. The heavy hit also moves explosion0 away from its
		// parking place at (0,500,-500).
		Into(huge, "playerSphere", playerSphere.PlayerType.heavy);
		Assert.Equal(8, huge.hitPoints);
		Assert.NotEqual(new Vector3(0, 500, -500), GameObject.Find("explosion0").transform.position);
		Into(huge, "playerSphere", playerSphere.PlayerType.boom);
		Into(huge, "playerSphere", playerSphere.PlayerType.boomMini);
		Assert.Equal(2, huge.hitPoints);
		Into(fire, "playerSphere");
		Assert.Equal(18, fire.hitPoints);

		// An iced fire cube goes at once, and its pieces fly from the hitter and keep the ice.
		fire.iceCube(true);
		// Set just below the next kill, so the fire cube's kill is the 20th. The test expects that
		// kill to earn achievement 15 but not 16.
		game.totalKillCount = 19;
		Into(fire, "playerSphere");
		Assert.True(fire == null);
		Assert.Equal(1, game.Achievements[15]);
		Assert.Equal(0, game.Achievements[16]);
		// The filter x > -20 drops the large cube's pieces, which lie near x -30. Only the fire
		// cube's two pieces are left.
		cubeEnemyMini[] pieces = System.Array.FindAll(StandIn.FindAll<cubeEnemyMini>(), p => p.transform.position.x > -20);
		Assert.Equal(2, pieces.Length);
		Assert.All(pieces, p => Assert.Same(Game.IceMaterial, p.renderer.sharedMaterial));
		Assert.All(pieces, p => Assert.True(p.rigidbody.velocity.y > 0 && p.transform.parent == null));

		// The next kill is the 1000th and the first giant kill. The test expects achievements 16
		// to 19 and a giantKillCount of 1, with 20 still unset.
		game.totalKillCount = 999;
		Into(huge, "playerSphere");
		Assert.Equal(new[] { 1, 1, 1, 1, 1 }, new[] { game.Achievements[16], game.Achievements[17], game.Achievements[18], game.Achievements[19], game.giantKillCount });
		Assert.Equal(0, game.Achievements[20]);
		// Starting from 9, the one-point giant's kill makes giantKillCount 10, which should earn
		// achievement 20.
		game.giantKillCount = 9;
		cubeEnemy giant = Game.Cube(cubeEnemy.CubeSize.huge, new Vector3(2, 0, 20), cubeEnemy.CubeState.still);
		giant.hitPoints = 1;
		Into(giant, "playerSphere");
		Assert.Equal(1, game.Achievements[20]);

		// Only the kill of the cube at z 61 should earn achievement 25. The kill of the small cube
		// at z 20 should not.
		Into(small, "playerSphere");
		Assert.Equal(0, game.Achievements[25]);
		Into(far, "playerSphere");
		Assert.Equal(1, game.Achievements[25]);

		// A cube that falls off the platform is destroyed the same way.
		int kills = game.totalKillCount;
		// Dropping the cube to y -11 is enough for it to be destroyed on the next frame, and for
		// totalKillCount to rise by one.
		falling.transform.position = new Vector3(10, -11, 20);
		StandIn.Frame();
		Assert.True(falling == null);
		Assert.Equal(kills + 1, game.totalKillCount);
	}
}

/// <summary>
/// The level's scripted objects (pads, pits, magnets, maze parts, shields, meteor, giant handler,
/// wall colour), each tried on cubes or spheres.
/// </summary>
public class LevelObjectTests
{
	/// <summary>
	/// A box with a trigger collider and the given script, as each level object here needs.
	/// </summary>
	static GameObject Trigger(string name, Vector3 position, Vector3 scale, System.Type script, string tag = "Untagged")
	{
		GameObject go = Game.Box(name, position, scale, tag);
		go.GetComponent<Collider>().isTrigger = true;
		go.AddComponent(script);
		return go;
	}

	/// <summary>
	/// A sphere marked launched, with gravity off so it stays where it is put until Enter moves it.
	/// </summary>
	static GameObject Sphere(playerSphere.PlayerType type, Vector3 position)
	{
		GameObject sphere = (GameObject)Object.Instantiate(Game.SpherePrefab(type), position, Quaternion.identity);
		((playerSphere)sphere.GetComponent("playerSphere")).sphereState = playerSphere.SphereState.launched;
		sphere.rigidbody.useGravity = false;
		return sphere;
	}

	// Moves the object into the other and runs that frame.
	static void Enter(GameObject what, GameObject into)
	{
		what.transform.position = into.transform.position;
		StandIn.Frame();
	}

	/// <summary>
	/// Each level object sits far from the others, so every Enter touches only the one aimed at.
	/// </summary>
	[Fact]
	public void TheLevelObjectsActOnCubesAndSpheres()
	{
		Game.Reset();
		Game.Level("Level2_3", () => {
			Game.Scoring();
			Trigger("popPad", new Vector3(-40, 1.3f, 10), new Vector3(2, 2, 2), typeof(popPad));
			Trigger("volcano", new Vector3(-30, 0, 10), new Vector3(2, 2, 2), typeof(popPadVolcano));
			Trigger("portpitIn", new Vector3(-20, 0, 10), new Vector3(2, 2, 2), typeof(portpitIn)).GetComponent<portpitIn>().targetNumber = "2";
			Game.Make("portpitTarget2", new Vector3(-20, 0, 40));
			Trigger("magnet", new Vector3(-10, 0, 10), new Vector3(2, 2, 2), typeof(magnet)).transform.parent = Game.Make("magnetBase", new Vector3(-10, 0, 10)).transform;
			Trigger("magnetField", new Vector3(0, 0, 40), new Vector3(10, 10, 10), typeof(magnetField));
			mazeRow row = Game.Make("mazeRow", new Vector3(10, 0, 10)).AddComponent<mazeRow>();
			row.leftLimit = 8; row.rightLimit = 12;
			Trigger("mazeShield1", new Vector3(20, 0, 10), new Vector3(3, 2, .2f), typeof(mazeShield1));
			Trigger("mazeShield2", new Vector3(30, 0, 10), new Vector3(3, 2, .2f), typeof(mazeShield2));
			GameObject shield = Trigger("cubeShield", Vector3.zero, Vector3.one, typeof(cubeShield));
			Game.Make("cubeShielder", new Vector3(40, 0, 10)).AddComponent<cubeShielder>().cubeShield = StandIn.Prefab(shield);
			Trigger("respawner", new Vector3(50, 0, 10), new Vector3(2, 2, 2), typeof(respawner)).GetComponent<respawner>().spawnPoint = Game.Make("spawnPoint", new Vector3(50, 0, 50));
			GameObject meteorGO = Game.Make("meteor", new Vector3(0, 30, 0));
			for (int i = 0; i < 7; i++) Game.Cube(cubeEnemy.CubeSize.small, new Vector3(i * 2, 30, 0), cubeEnemy.CubeState.still).transform.parent = meteorGO.transform;
			meteorGO.AddComponent<meteor>().awakenDelay = 2;
			Game.Box("cubeGianormous", new Vector3(0, -100, 0), Vector3.one);
			Trigger("gianormousHandler", new Vector3(60, 0, 10), new Vector3(2, 2, 2), typeof(gianormousHandler));
			GameObject walls = Game.Make("walls", Vector3.zero);
			Game.Make("floorMain", Vector3.zero, "Untagged", 0, walls.transform).AddComponent<Renderer>().sharedMaterial = BoxSelectTests.Floor;
			Game.Make("wallRight", Vector3.zero, "Untagged", 0, walls.transform).AddComponent<Renderer>().sharedMaterial = BoxSelectTests.Wall;
			walls.AddComponent<wallColor>();
			for (int i = 0; i < 5; i++) Game.Cube(cubeEnemy.CubeSize.small, new Vector3(-50 + 3 * i, 0, 60), cubeEnemy.CubeState.still);
		});
		// The five cubes on the z 60 row are picked out from the meteor's cubes. Their order
		// follows their x, from -50 upward.
		cubeEnemy[] cubes = System.Array.FindAll(StandIn.FindAll<cubeEnemy>(), c => c.transform.position.z == 60);
		// The shared floor and wall materials should already carry the colours wallColor gives
		// them in this level.
		Assert.Equal(0.157f, BoxSelectTests.Floor.color.r, 0.001f);
		Assert.Equal(0.125f, BoxSelectTests.Wall.color.r, 0.001f);

		// popPad and popPadVolcano throw a cube that is not bouncing; it then stays still for 5 s.
		GameObject pad = GameObject.Find("popPad");
		// The pad may be read at either of its two heights.
		Assert.True(pad.transform.position.y == 1.3f || pad.transform.position.y == 2.07f);
		Enter(cubes[0].gameObject, pad);
		Assert.True(cubes[0].rigidbody.velocity.y > 10);
		Assert.True(cubes[0].isBouncing);
		// The thrown cube is stopped and parked high at z 60, away from every pad. Its bounce
		// state is checked again at the end of the test.
		cubes[0].rigidbody.velocity = Vector3.zero;
		cubes[0].transform.position = new Vector3(-40, 100, 60);
		StandIn.Frame();
		Enter(cubes[1].gameObject, GameObject.Find("volcano"));
		Assert.True(cubes[1].rigidbody.velocity.y > 10);

		// portpitIn keeps the offset; respawner puts a cube back at its spawn point.
		GameObject pit = GameObject.Find("portpitIn");
		// An offset of 0.5 in x at (-20,0,10) should carry over to the target at (-20,0,40),
		// giving (-19.5,0,40).
		cubes[2].transform.position = pit.transform.position + new Vector3(.5f, 0, 0);
		StandIn.Frame();
		Assert.Equal(new Vector3(-19.5f, 0, 40), cubes[2].transform.position);
		Enter(cubes[3].gameObject, GameObject.Find("respawner"));
		Assert.Equal(new Vector3(50, 0, 50), cubes[3].transform.position);

		// magnet: turns its parent and destroys a sphere that is not heavy.
		GameObject magnetGO = GameObject.Find("magnet");
		// Both spheres start at y -50, away from every object, until Enter places them.
		GameObject normal = Sphere(playerSphere.PlayerType.normal, new Vector3(0, -50, 0)), heavy = Sphere(playerSphere.PlayerType.heavy, new Vector3(5, -50, 0));
		Enter(normal, magnetGO);
		// One more frame lets the destruction caused by the contact take effect before the null
		// check.
		StandIn.Frame();
		Assert.True(normal == null);
		Enter(heavy, magnetGO);
		StandIn.Frame();
		// The heavy sphere survives here and is used again below to break the shields.
		Assert.True(heavy != null);
		Assert.True(magnetGO.transform.parent.eulerAngles.y > 0);

		// magnetField pulls a sphere inside it toward its centre.
		GameObject pulled = Sphere(playerSphere.PlayerType.normal, new Vector3(3, 0, 40));
		StandIn.Run(0.2f);
		Assert.True(pulled.rigidbody.velocity.x < 0);

		// mazeShield2 and cubeShield: a heavy sphere breaks them, any other sphere is destroyed.
		GameObject maze2 = GameObject.Find("mazeShield2"), placed = GameObject.Find("cubeShield(Clone)");
		// The cubeShielder has already placed its shield clone, and the test expects it near y
		// -500.
		Assert.InRange(placed.transform.position.y, -500f, -497.8f);
		// The decoy sphere counts as "any other sphere": it is destroyed and the maze shield
		// stays.
		GameObject light = Sphere(playerSphere.PlayerType.decoy, new Vector3(30, -50, 0));
		Enter(light, maze2);
		StandIn.Frame();
		Assert.True(light == null && maze2 != null);
		Enter(heavy, maze2);
		StandIn.Frame();
		Assert.True(maze2 == null);
		Enter(heavy, placed);
		StandIn.Frame();
		Assert.True(placed == null);

		// mazeRow slides between its limits; mazeShield1 rises 2.2 and waits before it falls.
		StandIn.Run(2);
		Assert.InRange(GameObject.Find("mazeRow").transform.position.x, 8f, 12f);
		// mazeShield1 started at y 0 and should stand at 2.2 by now.
		Assert.Equal(2.2f, GameObject.Find("mazeShield1").transform.position.y, 3);

		// meteor: its pieces wake after the delay, land at a random place and move as cubes.
		StandIn.Run(1.1f);
		Assert.Null(GameObject.Find("meteor"));
		// Excluding z 60 keeps the row cubes from being taken for a meteor piece.
		cubeEnemy bit = System.Array.Find(StandIn.FindAll<cubeEnemy>(), c => c.transform.position.y < 30 && c.transform.parent == null && c.transform.position.z != 60);
		Assert.NotNull(bit);
		Assert.Equal(cubeEnemy.CubeState.move, bit.cubeState);
		Assert.True(bit.rigidbody.useGravity);

		// gianormousHandler moves the giant after 3 s and goes when a cube enters it.
		Assert.Equal(new Vector3(0, 40, 30), GameObject.Find("cubeGianormous").transform.position);
		Enter(cubes[4].gameObject, GameObject.Find("gianormousHandler"));
		StandIn.Frame();
		Assert.Null(GameObject.Find("gianormousHandler"));
		// cubes[0] was thrown by the pad at the start. Its still state should end within the next
		// 1.5 seconds, with the bounce flag cleared.
		Assert.Equal(cubeEnemy.CubeState.still, cubes[0].cubeState);
		StandIn.Run(1.5f);
		Assert.Equal(cubeEnemy.CubeState.move, cubes[0].cubeState);
		Assert.False(cubes[0].isBouncing);
	}

	/// <summary>
	/// Checks that the calibrating countdown stops time, turns its digits, lets time run again and
	/// then removes itself.
	/// </summary>
	[Fact]
	public void TheCalibratingCountdownHoldsTimeThenLeaves()
	{
		Game.Reset();
		Game.Level("Level1_2", () => {
			GameObject countdown = Game.Make("calibrating", new Vector3(0, 0, -2.5f));
			string[] digits = { "calibrating1", "calibrating2", "calibrating3" };
			// calibrating1 starts at 90 degrees and the other two at 200. The asserts below check
			// that the digits turn from these angles.
			for (int i = 0; i < 3; i++) Game.Make(digits[i], Vector3.zero, "Untagged", 0, countdown.transform).transform.eulerAngles = new Vector3(0, i == 0 ? 90 : 200, 0);
			Game.Make("calibratingCircle", Vector3.zero, "Untagged", 0, countdown.transform);
			countdown.AddComponent<calibrating>();
		});
		Transform countdownT = GameObject.Find("calibrating").transform;
		StandIn.Run(0.1f);
		// Time.timeScale 0 shows the countdown holds the game while it runs.
		Assert.Equal(0f, Time.timeScale);
		Assert.InRange(countdownT.Find("calibrating3").eulerAngles.y, 170f, 190f);
		Assert.Equal(90f, countdownT.Find("calibrating1").eulerAngles.y, 2);
		Game.Until(() => Time.timeScale == 1f, 5);
		Assert.InRange(countdownT.Find("calibrating1").eulerAngles.y, 0f, 60f);
		// The transform compares equal to null once Unity destroys its object.
		Game.Until(() => countdownT == null, 2);
	}
}

/// <summary>
/// The kill combo, floating scores, achievement pop-ups and their queue, the explosion pool and
/// particle effects.
/// </summary>
public class ScoringTests
{
	[Fact]
	public void KillsInQuickSuccessionRaiseTheComboAndItsAchievementsComeOneAfterAnother()
	{
		Game.Reset();
		Game.Level("Level1_2", () => {
			Game.Scoring();
			// 61 small cubes in a row at z 30, one large and one huge. The test expects a baseline
			// of 61*100+600+3100 = 9800.
			for (int i = 0; i < 61; i++) Game.Cube(cubeEnemy.CubeSize.small, new Vector3(-30 + i, 0, 30), cubeEnemy.CubeState.still);
			Game.Cube(cubeEnemy.CubeSize.large, new Vector3(0, 0, 50), cubeEnemy.CubeState.still);
			Game.Cube(cubeEnemy.CubeSize.huge, new Vector3(10, 0, 50), cubeEnemy.CubeState.still);
		});
		ScoreManager scores = ScoreManager.instance;
		Assert.Equal(61 * 100 + 600 + 3100, scores.baselineScore);
		cubeEnemy[] cubes = StandIn.FindAll<cubeEnemy>();
		Transform lives = GameObject.FindGameObjectWithTag("scoreLives").transform;
		GameObject achievement = GameObject.FindGameObjectWithTag("achievement");
		GUIText text = GameObject.FindGameObjectWithTag("achievementText").guiText;
		// Scores after each of the first six kills. The gains are 100, 200, 300, 400, 500, 500:
		// the gain grows by 100 per quick kill and stops at 500, matching the multiplier of 5
		// asserted after the loop.
		int[] expected = { 100, 300, 600, 1000, 1500, 2000 };
		for (int i = 0; i < 61; i++) {
			// One cube falls per frame, so every kill follows the last by far less than a second
			// and the combo keeps growing.
			cubes[i].transform.position = new Vector3(cubes[i].transform.position.x, -11, 30);
			StandIn.Frame();
			if (i < expected.Length) {
				Assert.Equal(expected[i], LevelManager.levelScore);
				// Game.Number reads the digits shown on scoreLives. 0.0292968750 is the uv offset
				// per digit that it divides by.
				Assert.Equal(expected[i], Game.Number(lives, 0.0292968750f));
				// Floating score i should start at the kill's height of -11.
				Assert.Equal(-11f, scores.scores[i].transform.position.y);
			}
			// At the 20th kill (i 19), achievement 21 should be earned and its banner shown at
			// once.
			if (i == 19) {
				Assert.Equal(1, GameManager.instance.Achievements[21]);
				Assert.Equal("Killer Combo", text.text);
				Assert.True(Game.Sound("achievementSound").isPlaying);
				Assert.Equal(new Vector3(0, 1.435f, -2.5f), achievement.transform.localPosition);
			}
		}
		Assert.Equal(5, scores.multiplier);
		Assert.Equal(61, LevelManager.levelKillCount);
		Assert.Equal(new[] { 1, 1 }, new[] { GameManager.instance.Achievements[22], GameManager.instance.Achievements[23] });
		// The twentieth floating score is followed by the sixth while the combo is at x5.
		Assert.InRange(scores.scores[19].transform.position.y, -11f, -10.2f);
		Assert.InRange(scores.scores[5].transform.position.y, -11f, -10.2f);

		// Each pop-up stays 5 s; the queued ones follow; one already earned is not shown again.
		StandIn.Run(4);
		Assert.Equal("Killer Combo", text.text);
		StandIn.Run(1.1f);
		Assert.Equal("The Newbie", text.text);
		StandIn.Run(5);
		Assert.Equal("Uber Combo", text.text);
		StandIn.Run(5);
		Assert.Equal("EnDless Combo", text.text);
		StandIn.Run(5);
		// After the queue empties, the banner rests at y 1.7. Showing achievement 21 a second time
		// leaves it there.
		Assert.Equal(new Vector3(0, 1.7f, -2.5f), achievement.transform.localPosition);
		((achieve)achievement.GetComponent("achieve")).showAchievement(21);
		StandIn.Frame();
		Assert.Equal(new Vector3(0, 1.7f, -2.5f), achievement.transform.localPosition);

		// A kill more than a second after the last starts the combo again.
		cubes[61].transform.position = new Vector3(0, -11, 50);
		StandIn.Frame();
		Assert.Equal(1, scores.multiplier);
	}

	/// <summary>
	/// Checks that sphereExplosion grows and fades, that the explosion pool reuses its slots in
	/// turn, and that ParticlePopper keeps its slots filled.
	/// </summary>
	[Fact]
	public void TheExplosionsTakeTurnsAndTheEffectsRunTheirCourse()
	{
		Game.Reset();
		Game.Level("Level1_2", () => {
			GameObject boom = Game.Make("boom", Vector3.zero);
			boom.AddComponent<Renderer>();
			boom.AddComponent<sphereExplosion>();
			Game.Make("popper", new Vector3(0, 10, 40)).AddComponent<ParticlePopper>().boom1 = StandIn.Prefab(Game.Make("particleBoom", Vector3.zero));
		});
		// sphereExplosion grows, fades once past 4 and goes.
		GameObject boom = GameObject.Find("boom");
		// The explosion must pass scale 4 within a second. One frame later its tint alpha should
		// be below 0.5, and it should be gone within another second.
		Game.Until(() => boom.transform.localScale.x > 4, 1);
		StandIn.Frame();
		Assert.InRange(boom.renderer.material.GetColor("_TintColor").a, 0f, 0.49f);
		Game.Until(() => boom == null, 1);

		// Eleven spawns go into the ten pooled explosions. The 11th takes slot 0 again, so slot 0
		// holds x 10 while slot 1 still holds x 1. The second argument, 2, becomes the scale.
		for (int i = 0; i < 11; i++) SplosionManager.spawnSplosion(new Vector3(i, 0, 20), 2);
		Transform first = SplosionManager.splosions[0].transform;
		Assert.Equal(new Vector3(10, 0, 20), first.position);
		Assert.Equal(new Vector3(1, 0, 20), SplosionManager.splosions[1].transform.position);
		Assert.Equal(new Vector3(2, 2, 2), first.localScale);
		Assert.True(first.GetComponentInChildren<ParticleEmitter>().emit);
		// One step of 0.034 s should advance the quad's uv to the next frame of the animation.
		StandIn.Frame(0.034f);
		Assert.Equal(0.3330078f, first.GetComponent<MeshFilter>().mesh.uv[0].x, 4);
		// After nine steps of 0.034 s in all, the explosion is back at its parking place with its
		// emitter off.
		for (int i = 0; i < 8; i++) StandIn.Frame(0.034f);
		Assert.Equal(new Vector3(0, 500, -500), first.position);
		Assert.False(first.GetComponentInChildren<ParticleEmitter>().emit);

		// ParticlePopper fills a slot every 5 s of its 25 s cycle, within 5 units of itself.
		StandIn.Run(4);
		Assert.Null(GameObject.Find("particleBoom(Clone)"));
		StandIn.Run(21);
		GameObject[] pops = System.Array.ConvertAll(StandIn.FindAll<Transform>(), t => t.gameObject);
		pops = System.Array.FindAll(pops, go => go.name == "particleBoom(Clone)");
		Assert.Equal(5, pops.Length);
		Assert.All(pops, p => Assert.True(Vector3.Distance(p.transform.position, new Vector3(0, 10, 40)) <= 5 * 1.733f));
		// One pop is destroyed. Within the next 5.1 seconds its slot should be filled again,
		// bringing the count back to 5.
		Object.Destroy(pops[0]);
		StandIn.Run(5.1f);
		Assert.Equal(5, System.Array.FindAll(StandIn.FindAll<Transform>(), t => t.name == "particleBoom(Clone)").Length);
	}
}

/// <summary>
/// The pause menu and its buttons, the back key, and the tutorial's steps.
/// </summary>
public class PauseAndTutorialTests
{
	/// <summary>
	/// Absolute path from mainCameraParent, as Game.Level builds the HUD menu.
	/// </summary>
	static GameObject Menu(string path) { return GameObject.Find("/mainCameraParent/HUD/menu/" + path); }

	/// <summary>
	/// A level with one normal ball button, a swipe pad, a cube, and the menu's help, restart,
	/// level-select and next-level buttons under HUD/menu.
	/// </summary>
	static void Level(string scene)
	{
		Game.Level(scene, () => {
			Game.Scoring();
			Game.BallButton("buttonNormal", Game.SpherePrefab(playerSphere.PlayerType.normal), -2);
			Game.Box("swipePad", new Vector3(0, 1, 5), new Vector3(40, 30, .1f), "Untagged", 11).AddComponent<swipePad>();
			Game.Cube(cubeEnemy.CubeSize.small, new Vector3(5, 0, 30), cubeEnemy.CubeState.still);
			GameObject buttons = Game.Make("buttons", new Vector3(0, -1.5f, 0), "Untagged", 0, GameObject.Find("mainCameraParent").transform.Find("HUD/menu"));
			Game.Box("buttonHelp", new Vector3(-1, 0, 0), new Vector3(.3f, .3f, .1f), "Untagged", 11, buttons.transform).AddComponent<buttonHelp>();
			Game.Box("buttonRestart", new Vector3(0, 0, 0), new Vector3(.3f, .3f, .1f), "Untagged", 11, buttons.transform).AddComponent<buttonRestart>();
			Game.Box("buttonLevelSelect", new Vector3(1, 0, 0), new Vector3(.3f, .3f, .1f), "Untagged", 11, buttons.transform).AddComponent<buttonLevelSelect>();
			Game.Box("nextLevel", new Vector3(2, 0, 0), new Vector3(.3f, .3f, .1f), "Untagged", 11, buttons.transform).AddComponent<nextLevel>();
		});
	}

	[Fact]
	public void ThePauseMenuHoldsTheGameAndItsButtonsLeadOn()
	{
		Game.Reset();
		Level("Level1_2");
		Transform banner = GameObject.FindGameObjectWithTag("achievement").transform;
		bulletTime BT = (bulletTime)GameObject.FindGameObjectWithTag("bulletTimeManager").GetComponent("bulletTime");
		float bannerY = banner.localPosition.y;
		// The banner's text, held by a parent away from the origin, moves with it.
		Transform text = GameObject.FindGameObjectWithTag("achievementText").transform;
		// The text is reparented under an object at y 1, so its local and world positions differ.
		// The asserts then show the menu moves the text by 50 in local space.
		text.parent = Game.Make("achievementTexts", new Vector3(0, 1, 0)).transform;
		Vector3 textAt = text.localPosition;
		Game.Tap(Menu("menuPause"));
		Assert.Equal(0f, Time.timeScale);
		Assert.True(mainCamera.isMenuOn && BT.isMenuOpen);
		Assert.Equal(bannerY - 50, banner.localPosition.y, 0.001f);
		Assert.Equal(textAt - new Vector3(0, 50, 0), text.localPosition);
		// Even with a bullet time step set, a paused game must keep timeScale at 0.
		BT.bulletTimeStep = 1;
		StandIn.Frame();
		Assert.Equal(0f, Time.timeScale);
		StandIn.Run(0.5f);
		Assert.Equal(Vector3.zero, Menu("menuBottom").transform.localPosition);
		BT.bulletTimeStep = 0;
		Game.Tap(Menu("menuClose"));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(mainCamera.isMenuOn || BT.isMenuOpen);
		Assert.Equal(bannerY, banner.localPosition.y, 0.001f);
		Assert.Equal(textAt, text.localPosition);
		StandIn.Run(0.5f);
		Assert.Equal(new Vector3(.42f, .42f, 0), Menu("menuTop").transform.localPosition);

		// The back key opens and closes it.
		StandIn.KeyUp(KeyCode.Escape);
		StandIn.Frame();
		Assert.True(mainCamera.isMenuOn);
		StandIn.Run(0.5f);
		StandIn.KeyUp(KeyCode.Escape);
		StandIn.Frame();
		Assert.False(mainCamera.isMenuOn);
		StandIn.Run(0.5f);

		// Help closes the menu and starts the tutorial; the back key ends it.
		Game.Tap(Menu("menuPause"));
		StandIn.Run(0.5f);
		Game.Tap(Menu("buttons/buttonHelp"));
		Assert.False(mainCamera.isMenuOn);
		Assert.True(mainCamera.isTutOn);
		Assert.Equal(2, LevelManager.tutorialStep);
		StandIn.KeyUp(KeyCode.Escape);
		StandIn.Frame();
		Assert.False(mainCamera.isTutOn);
		Assert.Equal(0, LevelManager.tutorialStep);

		// Restart loads the level again on the press.
		GameObject restart = Menu("buttons/buttonRestart");
		// Only a press, with no release, and two frames: the scene should reload. Afterwards the
		// old button is destroyed while a new one exists at the same path.
		StandIn.Mouse(Game.ScreenPoint(restart), true);
		StandIn.Frame();
		StandIn.Frame();
		Assert.Equal("Level1_2", Application.loadedLevelName);
		Assert.True(restart == null && Menu("buttons/buttonRestart") != null);
		// The mouse is released so the held press does not carry into the next level's build.
		StandIn.Mouse(new Vector2(0, 0), false);
		// From level 10, next leads to BoxSelect. From level 4 it leads back to LevelSelect.
		Level("Level1_10");
		Game.Tap(Menu("buttons/nextLevel"));
		StandIn.Frame();
		Assert.Equal("BoxSelect", Application.loadedLevelName);
		Level("Level1_4");
		Game.Tap(Menu("buttons/nextLevel"));
		StandIn.Frame();
		Assert.Equal("LevelSelect", Application.loadedLevelName);

		// This screen is loaded before the endless level, and the level-select button should lead
		// back to it. Both leaving and restarting should clear endlessSave2.
		Game.Managers("LevelSelectEndless");
		PlayerPrefs.SetInt("endlessSave2", 30);
		Level("Endless2");
		Game.Tap(Menu("buttons/buttonLevelSelect"));
		StandIn.Frame();
		Assert.Equal("LevelSelectEndless", Application.loadedLevelName);
		Assert.False(PlayerPrefs.HasKey("endlessSave2"));
		PlayerPrefs.SetInt("endlessSave2", 30);
		Level("Endless2");
		Game.Tap(Menu("buttons/buttonRestart"));
		StandIn.Frame();
		Assert.Equal("Endless2", Application.loadedLevelName);
		Assert.False(PlayerPrefs.HasKey("endlessSave2"));
	}

	/// <summary>
	/// Checks the tutorial of Level1_1 step by step as the player launches spheres and drags the
	/// view.
	/// </summary>
	[Fact]
	public void TheTutorialWalksItsStepsAsThePlayerPlays()
	{
		Game.Reset();
		// swipeOrTilt is saved as 2. The tutorial sets the live value to 0 during its tilt step,
		// and it should be 2 again when the tutorial ends.
		PlayerPrefs.SetInt("swipeOrTilt", 2);
		Level("Level1_1");
		GUIText text = GameObject.Find("tutorialText").transform.Find("tutorialTextMain").guiText;
		Animation finger = GameObject.Find("tutorialFinger").animation;
		Assert.Equal(1f, StandIn.FindAll<cubeEnemy>()[0].speed);
		Assert.Equal("CHOOSE YOUR SPHERE BELOW.", text.text);
		Assert.Equal(2, LevelManager.tutorialStep);
		Assert.True(mainCamera.isTutOn);
		Assert.False(Menu("menuPause").renderer.enabled);
		Assert.Equal(180f, GameObject.FindGameObjectWithTag("scoreLives").transform.localEulerAngles.y, 2);

		// The texts and finger animations expected before each of five launches. The last two
		// share a text but show different fingers.
		string[] chosen = { "SWIPE TO LAUNCH SPHERE.", "LONGER SWIPES = MORE POWER.", "FASTER SWIPES = MORE POWER.", "AIM BY SWIPING LEFT OR RIGHT.", "AIM BY SWIPING LEFT OR RIGHT." };
		string[] fingers = { "tutorialFingerSlow", "tutorialFingerLong", "tutorialFingerFast", "tutorialFingerRight", "tutorialFingerLeft" };
		for (int i = 0; i < chosen.Length; i++) {
			Game.Tap(GameObject.Find("buttonNormal"));
			Assert.Equal(chosen[i], text.text);
			Assert.Equal(fingers[i], finger.playing);
			StandIn.Run(1);
			// A launch is a tap on the ball, a second for the lift, then a 100 pixel upward drag
			// on the flick pad. The finger animation stops once the flick is read.
			Game.Drag(GameObject.Find("flickPad"), new Vector3(0, 100, 0));
			Assert.Null(finger.playing);
			StandIn.Run(0.6f);
		}
		Assert.Equal("TILT TO LOOK AROUND...", text.text);
		Assert.Equal(0, GameManager.instance.swipeOrTilt);
		// After 8 seconds the tilt step gives way to the drag step. A 50 pixel drag on the swipe
		// pad then moves the tutorial on.
		StandIn.Run(8);
		Assert.Equal("OR DRAG TO LOOK AROUND.", text.text);
		Assert.Equal("tutorialFingerDrag", finger.playing);
		Game.Drag(GameObject.Find("swipePad"), new Vector3(50, 0, 0));
		Assert.Equal("CAMERA ANGLE AFFECTS AIM.", text.text);
		Game.Tap(GameObject.Find("buttonNormal"));
		Assert.Equal("tutorialFingerLong", finger.playing);
		StandIn.Run(1);
		Game.Drag(GameObject.Find("flickPad"), new Vector3(0, 100, 0));
		Assert.Equal("DEFEAT THE CUBES!", text.text);
		Transform confirm = GameObject.Find("tutorialUpperRight").transform.Find("buttonConfirm");
		Assert.True(confirm.renderer.enabled);

		Game.Tap(confirm.gameObject);
		Assert.False(mainCamera.isTutOn);
		Assert.Equal(0, LevelManager.tutorialStep);
		Assert.Equal(2, GameManager.instance.swipeOrTilt);
		Assert.True(Menu("menuPause").renderer.enabled);
		// The text goes back to x 50, where the level built it.
		Assert.Equal(50f, GameObject.Find("tutorialText").transform.position.x);
	}
}

/// <summary>
/// Endless spawning and saving, and the boss face with its launchers.
/// </summary>
public class EndlessAndBossTests
{
	[Fact]
	public void EndlessModeSpawnsByTheKillBandsAndSavesTheRun()
	{
		Game.Reset();
		Game.Managers("LevelSelectEndless");
		// The saved run of 45 kills should be restored into levelKillCount and shown on
		// scoreLives.
		PlayerPrefs.SetInt("endlessSave1", 45);
		Game.Level("Endless1", () => {
			Game.Scoring();
			EndlessManager spawner = new GameObject("EndlessManager").AddComponent<EndlessManager>();
			string[] kinds = { "small", "heavySmall", "large", "heavyLarge", "ghost", "fire", "shielder" };
			GameObject[] prefabs = new GameObject[7];
			for (int i = 0; i < 7; i++) {
				// All seven spawn prefabs are small cubes. Only their names tell which one
				// EndlessManager chose.
				prefabs[i] = StandIn.Prefab(Game.Cube(cubeEnemy.CubeSize.small, Vector3.zero).gameObject);
				prefabs[i].name = kinds[i];
			}
			spawner.cubeSmall = prefabs[0]; spawner.cubeHeavySmall = prefabs[1]; spawner.cubeLarge = prefabs[2]; spawner.cubeHeavyLarge = prefabs[3];
			spawner.cubeGhost = prefabs[4]; spawner.cubeFire = prefabs[5]; spawner.cubeShielder = prefabs[6];
			// Three spawn points at x -10, 0 and 10, all at z 40. A spawned cube should start at z
			// 40.
			for (int i = 0; i < 3; i++) Game.Make("spawnPoint" + i, new Vector3(-10 + 10 * i, 0, 40), "endlessSP");
		});
		Assert.Equal(45, LevelManager.levelKillCount);
		Assert.Equal(45, Game.Number(GameObject.FindGameObjectWithTag("scoreLives").transform, 0.0292968750f));
		// Nothing should spawn before 1.9 seconds, and one cube should exist by 2.1.
		StandIn.Run(1.9f);
		Assert.Empty(StandIn.FindAll<cubeEnemy>());
		StandIn.Run(0.2f);
		cubeEnemy first = StandIn.FindAll<cubeEnemy>()[0];
		Assert.Contains(first.name, new[] { "small(Clone)", "heavySmall(Clone)" });
		Assert.Equal(1.25f, first.speed);
		Assert.Equal(40f, first.transform.position.z);
		// With the kill count set to 400, the run should be saved within 3 seconds, and later
		// spawns should move faster (1.7 against 1.25 at 45 kills).
		LevelManager.levelKillCount = 400;
		StandIn.Run(3);
		Assert.Equal(400, PlayerPrefs.GetInt("endlessSave1"));
		StandIn.Run(2);
		Assert.Equal(1.7f, StandIn.FindAll<cubeEnemy>()[2].speed);

		// No more than 40 cubes, and nothing spawns or saves once spawning stops.
		for (int i = 0; i < 40; i++) Game.Cube(cubeEnemy.CubeSize.small, new Vector3(i * 2 - 40, 0, 80), cubeEnemy.CubeState.still);
		int count = StandIn.FindAll<cubeEnemy>().Length;
		StandIn.Run(4);
		Assert.Equal(count, StandIn.FindAll<cubeEnemy>().Length);
		// With spawning stopped, neither new cubes nor the save of 401 should appear. The saved
		// value stays at 400.
		LevelManager.spawnActive = false;
		LevelManager.levelKillCount = 401;
		foreach (cubeEnemy c in StandIn.FindAll<cubeEnemy>()) Object.Destroy(c.gameObject);
		StandIn.Run(6);
		Assert.Empty(StandIn.FindAll<cubeEnemy>());
		Assert.Equal(400, PlayerPrefs.GetInt("endlessSave1"));
	}

	/// <summary>
	/// Checks the boss face's features against the cubes left, and how the launchers take, hold and
	/// throw cubes.
	/// </summary>
	[Fact]
	public void TheBossFaceFollowsTheCubesLeftAndItsLaunchersThrowThem()
	{
		Game.Reset();
		Game.Level("Level4_10", () => {
			Game.Scoring();
			GameObject face = Game.Make("boss", new Vector3(0, 10, 60));
			foreach (string part in new[] { "M1", "M2", "M3", "M4", "R1", "R3", "L1", "L3" }) Game.Make(part, Vector3.zero, "Untagged", 0, face.transform);
			face.AddComponent<boss>();
			// Launchers 1 to 4 sit at x -9, -3, 3 and 9, all at z 40.
			for (int i = 1; i <= 4; i++) Game.Make("launcher" + i, new Vector3(-15 + 6 * i, 0, 40)).AddComponent<launcher>();
			Game.Cube(cubeEnemy.CubeSize.large, new Vector3(20, 0, 30), cubeEnemy.CubeState.still);
			for (int i = 0; i < 4; i++) Game.Cube(cubeEnemy.CubeSize.small, new Vector3(-20 + 3 * i, 0, 30), cubeEnemy.CubeState.still);
		});
		Transform face2 = GameObject.Find("boss").transform;
		StandIn.Run(1.1f);
		Assert.Equal(.162f, face2.Find("L1").localPosition.y, 3);
		Assert.Equal(.225f, face2.Find("R3").localPosition.y, 3);
		Assert.Equal(-.054f, face2.Find("M4").localPosition.y, 3);
		cubeEnemy[] cubes = StandIn.FindAll<cubeEnemy>();
		// The large cube (cubes[0]) falls, which is the one kill that should move R1 and M2.
		cubes[0].transform.position = new Vector3(20, -11, 30);
		StandIn.Run(1);
		Assert.Equal(.225f - 4f / 9 * .063f, face2.Find("R1").localPosition.y, 3);
		Assert.Equal(-.117f + 4f / 9 * .04f, face2.Find("M2").localPosition.y, 3);

		// From 5 s on, each second a free launcher takes the next cube and holds it above itself.
		launcher first = (launcher)GameObject.Find("launcher1").GetComponent("launcher");
		Game.Until(() => first.launcherState == 1, 4);
		// Launcher1 at (-9,0,40) holds its cube 2.2 above and 1.2 beyond itself: (-9,2.2,41.2).
		// Launcher2 then holds the next cube at x -3.
		Assert.Equal(new Vector3(-9, 2.2f, 41.2f), cubes[1].transform.position);
		Assert.Equal(cubeEnemy.CubeState.still, cubes[1].cubeState);
		Assert.False(cubes[1].transform.Find("shadowCube").renderer.enabled);
		Game.Until(() => ((launcher)GameObject.Find("launcher2").GetComponent("launcher")).launcherState == 1, 3);
		Assert.Equal(new Vector3(-3, 2.2f, 41.2f), cubes[2].transform.position);

		// Within 2 to 6 s the cube is thrown at the player; 2 to 6 s later the launcher is free.
		Game.Until(() => cubes[1].cubeState == cubeEnemy.CubeState.move, 6.1f);
		// The throw sends the cube toward the camera (negative z) and upward, with both speeds
		// above 100.
		Assert.True(cubes[1].rigidbody.velocity.z < -100 && cubes[1].rigidbody.velocity.y > 100);
		Assert.True(cubes[1].transform.Find("shadowCube").renderer.enabled);
		Game.Until(() => first.launcherState == 0, 6.1f);
	}
}
