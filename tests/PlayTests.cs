/*
 * Integration tests that drive a loaded level through the Game and StandIn helpers: each test
 * resets shared state, builds a level with its own extra objects, then taps, drags, moves the
 * mouse or sets acceleration and advances time before asserting on scene objects, LevelManager and
 * GameManager statics, saved PlayerPrefs and playing sounds. PlayTests covers the ball button,
 * lifter and flick pad; AimTests covers swipe and tilt aiming from the pause menu; SphereTests and
 * SpecialSphereTests cover what each sphere type does once launched. Game.Reset comes first in
 * every test because the counts, active sphere and enemy target live in statics that outlast a
 * test.
 */
using UnityEngine;
using Xunit;

public class PlayTests
{
	/// <summary>
	/// Follows one normal sphere from its button to its removal, then checks the decoy counts, so
	/// each step relies on the state left by the one before.
	/// </summary>
	[Fact]
	public void ABallButtonPutsTheSphereOnTheLiftAndAFlickLaunchesIt()
	{
		Game.Reset();
		Game.Level("Level1_2", () => {
			Game.BallButton("buttonNormal", Game.SpherePrefab(playerSphere.PlayerType.normal), -2);
			Game.BallButton("buttonDecoy", Game.SpherePrefab(playerSphere.PlayerType.decoy), 2);
		});
		GameObject pad = GameObject.Find("flickPad");
		lifter lift = (lifter)GameObject.Find("lifter").GetComponent("lifter");

		// The first tap spends a normal sphere and starts the lift, moving the flick pad's local z
		// to -2.52.
		Game.Tap(GameObject.Find("buttonNormal"));
		GameObject sphere = ((flickPad)pad.GetComponent("flickPad")).currentSphere;
		playerSphere PS = (playerSphere)sphere.GetComponent("playerSphere");
		Assert.Same(sphere, LevelManager.activeSphere);
		Assert.Equal(playerSphere.SphereState.lifting, PS.sphereState);
		Assert.Equal(1, lift.liftDir);
		Assert.Equal(1, LevelManager.sphereNormalUsed);
		Assert.True(Game.Sound("lifterSound").isPlaying);
		Assert.Equal(-2.52f, pad.transform.localPosition.z);

		// A second tap while a sphere is lifting is refused: the cancel sound plays and neither
		// the count nor the number of spheres changes.
		Game.Tap(GameObject.Find("buttonNormal"));
		Assert.True(Game.Sound("buttonCancelSound").isPlaying);
		Assert.Equal(1, LevelManager.sphereNormalUsed);
		Assert.Single(GameObject.FindGameObjectsWithTag("playerSphere"));

		// After one second the lift has risen to y 1.3, liftPos is 1 and the sphere can be
		// flicked.
		StandIn.Run(1);
		Assert.Equal(1.3f, lift.transform.position.y, 3);
		Assert.Equal(1, LevelManager.liftPos);
		Assert.Equal(playerSphere.SphereState.readyToLaunch, PS.sphereState);

		// An upward drag of 100 launches straight ahead: z speed between 275 and 550, y rising
		// 0.35 per unit of z, no x, and the pad moved out to local z -50.
		Game.Drag(pad, new Vector3(0, 100, 0));
		Assert.Equal(playerSphere.SphereState.launched, PS.sphereState);
		Assert.InRange(sphere.rigidbody.velocity.z, 275f, 550f);
		Assert.Equal(0.35f, sphere.rigidbody.velocity.y / sphere.rigidbody.velocity.z, 2);
		Assert.Equal(0f, sphere.rigidbody.velocity.x, 3);
		Assert.True(Game.Sound("sphereLaunchSound").isPlaying);
		Assert.Equal(-50f, pad.transform.localPosition.z);
		// A second later the lift has gone back down to y -0.35 with liftPos -1.
		StandIn.Run(1);
		Assert.Equal(-1, LevelManager.liftPos);
		Assert.Equal(-0.35f, lift.transform.position.y, 3);
		// Ten seconds on the sphere is on layer 10, and three seconds after that it has been
		// destroyed.
		StandIn.Run(10);
		Assert.Equal(10, sphere.layer);
		StandIn.Run(3);
		Assert.True(sphere == null);

		// A special sphere is spent from both counts; with none left it cannot be chosen.
		LevelManager.sphereDecoyCount = GameManager.instance.sphereDecoyCount = 1;
		// The decoy tap takes the count from 1 to 0 in both LevelManager and GameManager while
		// sphereNormalUsed stays at 1.
		Game.Tap(GameObject.Find("buttonDecoy"));
		Assert.Equal(new[] { 0, 0, 1 }, new[] { LevelManager.sphereDecoyCount, GameManager.instance.sphereDecoyCount, LevelManager.sphereDecoyUsed });
		Assert.Equal(1, LevelManager.sphereNormalUsed);
		StandIn.Run(1);
		Game.Drag(pad, new Vector3(0, 100, 0));
		StandIn.Run(1);
		// The cancel sound is stopped first so the isPlaying check below can only come from the
		// tap with no decoys left.
		Game.Sound("buttonCancelSound").Stop();
		Game.Tap(GameObject.Find("buttonDecoy"));
		Assert.True(Game.Sound("buttonCancelSound").isPlaying);
		Assert.Equal(1, LevelManager.sphereDecoyUsed);
	}
}

public class AimTests
{
	/// <summary>
	/// Adds a menu icon with a Renderer under the given group, so the test can read
	/// renderer.enabled to see which icon the menu shows.
	/// </summary>
	static GameObject Icon(string name, GameObject group)
	{
		GameObject icon = Game.Make(name, Vector3.zero, "Untagged", 0, group.transform);
		icon.AddComponent<Renderer>();
		return icon;
	}

	[Fact]
	public void SwipeTurnsTheCameraWithinItsLimitsAndThePauseMenuSwitchesInvertAndTilt()
	{
		Game.Reset();
		Game.Level("Level1_2", () => {
			// The swipe pad is a large box on layer 11 in front of the camera, so drags and taps
			// land on it.
			Game.Box("swipePad", new Vector3(0, 1, 5), new Vector3(40, 30, .1f), "Untagged", 11).AddComponent<swipePad>();
			GameObject menu = GameObject.Find("mainCameraParent").transform.Find("HUD/menu").gameObject;
			GameObject settings = Game.Make("settings", Vector3.zero, "Untagged", 0, menu.transform);
			foreach (string icon in new[] { "menuSwipeOn", "menuTiltOn", "menuCalibrate", "menuSwipe", "menuInvert", "menuCalibrateText", "menuInvertText" }) Icon(icon, settings);
			Game.Box("buttonSwipeOrTilt", new Vector3(-1, -.5f, 0), new Vector3(.3f, .3f, .1f), "Untagged", 11, settings.transform).AddComponent<buttonSwipeOrTilt>();
			Game.Box("buttonCalibrateInvert", new Vector3(1, -.5f, 0), new Vector3(.3f, .3f, .1f), "buttonCalibrate", 11, settings.transform).AddComponent<buttonCalibrateInvert>();
		});
		Transform cameraParent = GameObject.Find("mainCameraParent").transform;
		GameObject pad = GameObject.Find("swipePad");
		Transform settings = cameraParent.Find("HUD/menu/settings");

		// A horizontal drag turns the yaw by 18 degrees per 100 pixels: 100 gives 18.
		Game.Drag(pad, new Vector3(100, 0, 0));
		Assert.Equal(18f, cameraParent.eulerAngles.y, 2);
		// Two drags of 300 would add 108 degrees more, but the yaw stops at 40.
		Game.Drag(pad, new Vector3(300, 0, 0));
		Game.Drag(pad, new Vector3(300, 0, 0));
		Assert.Equal(40f, cameraParent.eulerAngles.y, 2);
		// Three drags of -300 go the other way and stop at -40, which eulerAngles reports as 320.
		Game.Drag(pad, new Vector3(-300, 0, 0));
		Game.Drag(pad, new Vector3(-300, 0, 0));
		Game.Drag(pad, new Vector3(-300, 0, 0));
		Assert.Equal(320f, cameraParent.eulerAngles.y, 2);
		// Dragging down 300 pitches to 30, the upper limit; four drags up of 300 stop at -15, read
		// as 345.
		Game.Drag(pad, new Vector3(0, -300, 0));
		Assert.Equal(30f, cameraParent.eulerAngles.x, 2);
		Game.Drag(pad, new Vector3(0, 300, 0));
		Game.Drag(pad, new Vector3(0, 300, 0));
		Game.Drag(pad, new Vector3(0, 300, 0));
		Game.Drag(pad, new Vector3(0, 300, 0));
		Assert.Equal(345f, cameraParent.eulerAngles.x, 2);

		// Invert: the same swipe turns the other way.
		Game.Tap(settings.Find("buttonCalibrateInvert").gameObject);
		// With swipeOrTilt at 2 the swipe icon shows and the value is saved to PlayerPrefs.
		Assert.Equal(2, GameManager.instance.swipeOrTilt);
		Assert.Equal(2, PlayerPrefs.GetInt("swipeOrTilt"));
		Assert.True(settings.Find("menuSwipe").renderer.enabled);
		// Inverted, a drag of -100 adds 18 degrees instead of taking them away: yaw goes from 320
		// to 338.
		Game.Drag(pad, new Vector3(-100, 0, 0));
		Assert.Equal(338f, cameraParent.eulerAngles.y, 2);
		Game.Tap(settings.Find("buttonCalibrateInvert").gameObject);
		Assert.Equal(1, GameManager.instance.swipeOrTilt);

		// Tilt: calibrated where the device is held, then the accelerometer sets the angles; tipped
		// forward alone, it leaves the camera facing ahead.
		StandIn.Run(1);
		// The acceleration set before the tap is the one calibration records as the resting hold.
		StandIn.Acceleration(new Vector3(0, 0, -1));
		// This button puts swipeOrTilt at 0, showing the tilt and calibrate icons.
		Game.Tap(settings.Find("buttonSwipeOrTilt").gameObject);
		Assert.Equal(0, PlayerPrefs.GetInt("swipeOrTilt"));
		Assert.True(settings.Find("menuTiltOn").renderer.enabled);
		Assert.True(settings.Find("menuCalibrate").renderer.enabled);
		// A tip of 0.2 on x from the calibrated hold gives a target pitch of 18 degrees; after
		// half a second the camera is only partly there (between 1 and 17), after five more it has
		// settled on 18 with yaw 0.
		StandIn.Acceleration(new Vector3(0.2f, 0, -1));
		StandIn.Run(0.5f);
		Assert.InRange(cameraParent.localEulerAngles.x, 1f, 17f);
		StandIn.Run(5);
		Assert.Equal(18f, cameraParent.localEulerAngles.x, 0);
		Assert.Equal(0f, cameraParent.localEulerAngles.y, 0);
		// In tilt mode a swipe drag no longer changes the pitch.
		Game.Drag(pad, new Vector3(100, 0, 0));
		Assert.Equal(18f, cameraParent.localEulerAngles.x, 0);
	}
}

public class SphereTests
{
	/// <summary>
	/// Heading in degrees around the y axis, 0 straight ahead along +z and positive toward +x, so a
	/// clone sent 20 degrees right gives 20.
	/// </summary>
	static float Yaw(Vector3 v) { return Mathf.Rad2Deg * (float)System.Math.Atan2(v.x, v.z); }

	/// <summary>
	/// Builds the level with one ball button for the given sphere type and a swipe pad whose
	/// splitClone is the normal prefab, so clones made by a split are normal spheres; more adds
	/// further objects.
	/// </summary>
	static void Level(playerSphere.PlayerType type, System.Action more = null)
	{
		Game.Level("Level1_2", () => {
			GameObject prefab = Game.SpherePrefab(type);
			Game.BallButton("button", prefab, -2);
			Game.Box("swipePad", new Vector3(0, 1, 5), new Vector3(40, 30, .1f), "Untagged", 11).AddComponent<swipePad>().splitClone = Game.SpherePrefab(playerSphere.PlayerType.normal);
			if (more != null) more();
		});
	}

	[Fact]
	public void ATapSplitsALaunchedNormalSphereByItsUpgradeLevel()
	{
		Game.Reset();
		Level(playerSphere.PlayerType.normal);
		GameObject pad = GameObject.Find("swipePad");

		GameManager.instance.sphereNormalLevel = 1;
		GameObject sphere = Game.Launch("button");
		// At level 1 the tap only lets go of the sphere: activeSphere becomes null and no split
		// sound plays.
		Game.Tap(pad);
		Assert.Null(LevelManager.activeSphere);
		Assert.Single(GameObject.FindGameObjectsWithTag("playerSphere"));
		Assert.False(Game.Sound("splitterSound").isPlaying);

		StandIn.Run(1);
		GameManager.instance.sphereNormalLevel = 2;
		sphere = Game.Launch("button");
		Game.Tap(pad);
		Assert.True(Game.Sound("splitterSound").isPlaying);
		GameObject[] spheres = GameObject.FindGameObjectsWithTag("playerSphere");
		// Four spheres: one from each launch plus two clones, which the test reads at indices 2
		// and 3 and expects at +20 and -20 degrees, already launched.
		Assert.Equal(4, spheres.Length);
		Assert.Equal(new[] { 20f, -20f }, new[] { Yaw(spheres[2].rigidbody.velocity), Yaw(spheres[3].rigidbody.velocity) }, new Close());
		Assert.Equal(playerSphere.SphereState.launched, ((playerSphere)spheres[3].GetComponent("playerSphere")).sphereState);

		StandIn.Run(1);
		GameManager.instance.sphereNormalLevel = 3;
		Game.Launch("button");
		Game.Tap(pad);
		spheres = GameObject.FindGameObjectsWithTag("playerSphere");
		// Nine spheres: the earlier four, the new launch and four clones at +15, -15, +30 and -30
		// degrees.
		Assert.Equal(9, spheres.Length);
		Assert.Equal(new[] { 15f, -15f, 30f, -30f }, new[] { Yaw(spheres[5].rigidbody.velocity), Yaw(spheres[6].rigidbody.velocity), Yaw(spheres[7].rigidbody.velocity), Yaw(spheres[8].rigidbody.velocity) }, new Close());
	}

	/// <summary>
	/// Compares angles with a 0.01 degree tolerance; GetHashCode returns 0 for every value so
	/// equality always falls through to Equals.
	/// </summary>
	class Close : System.Collections.Generic.IEqualityComparer<float>
	{
		public bool Equals(float a, float b) { return System.Math.Abs(a - b) < 0.01f; }
		public int GetHashCode(float f) { return 0; }
	}

	/// <summary>
	/// A boom sphere prefab with a 60-unit bulletTimeZone, its own break prefab and an explosion
	/// prefab, so the blast has something to spawn and something to catch in its zone.
	/// </summary>
	static GameObject BoomPrefab()
	{
		GameObject prefab = Game.SpherePrefab(playerSphere.PlayerType.boom);
		prefab.transform.Find("bulletTimeZone").localScale = new Vector3(60, 60, 60);
		playerSphere PS = (playerSphere)prefab.GetComponent("playerSphere");
		PS.boomBreak = BoomBreak();
		GameObject explosionPrefab = Game.Box("sphereExplosion", Vector3.zero, Vector3.one, "sphereExplosion");
		explosionPrefab.AddComponent<Renderer>();
		explosionPrefab.AddComponent<sphereExplosion>();
		PS.sphereExplosion = StandIn.Prefab(explosionPrefab);
		return prefab;
	}

	static GameObject BoomBreak()
	{
		GameObject pieces = new GameObject("boomBreak");
		pieces.AddComponent<boomBreak>();
		// Eight pieces on the corners of a unit cube: i % 2 gives x, i / 4 gives y and i / 2 % 2
		// gives z, so i = 5 sits at (1, 1, 0).
		for (int i = 0; i < 8; i++) Game.Make("piece" + i, new Vector3(i % 2, i / 4, i / 2 % 2), "Untagged", 0, pieces.transform).AddComponent<Rigidbody>();
		return StandIn.Prefab(pieces);
	}

	[Fact]
	public void ABoomSphereGoesOffOnATapAndFiveCubesInItsZoneBringBulletTime()
	{
		Game.Reset();
		Game.Level("Level1_2", () => {
			Game.BallButton("button", BoomPrefab(), -2);
			Game.Box("swipePad", new Vector3(0, 1, 5), new Vector3(40, 30, .1f), "Untagged", 11).AddComponent<swipePad>();
			new GameObject("preplay").AddComponent<preplayPrefabs>().boomBreak = BoomBreak();
			for (int i = 0; i < 5; i++) Game.Box("cube" + i, new Vector3(10, i, 5), Vector3.one, "enemy");
		});
		// After two frames the preplay step has counted 2 and left no boomBreak clone behind.
		StandIn.Frame();
		StandIn.Frame();
		Assert.Equal(2, LevelManager.boomPreplay);
		Assert.Null(GameObject.Find("boomBreak(Clone)"));
		LevelManager.sphereBoomCount = 1;

		GameObject sphere = Game.Launch("button");
		Vector3 at = sphere.transform.position;
		// A mouse press and release on the swipe pad, one frame each, is the tap that sets off the
		// boom.
		Vector3 tap = Game.ScreenPoint(GameObject.Find("swipePad"));
		StandIn.Mouse(tap, true);
		StandIn.Frame();
		StandIn.Mouse(tap, false);
		StandIn.Frame();
		Assert.True(sphere == null);
		Assert.True(Game.Sound("boomExplosionSound").isPlaying);
		Assert.NotNull(GameObject.Find("sphereExplosion(Clone)"));
		// The explosion first slows time to 0.8, and one frame later the eight pieces have been
		// unparented and are moving faster than 1.
		Assert.Equal(0.8f, Time.timeScale, 3);
		StandIn.Frame();
		Rigidbody[] pieces = System.Array.FindAll(StandIn.FindAll<Rigidbody>(), rb => rb.name.StartsWith("piece"));
		Assert.Equal(8, pieces.Length);
		Assert.All(pieces, p => Assert.Null(p.transform.parent));
		Assert.All(pieces, p => Assert.True(p.velocity.magnitude > 1));

		// Within one second time slows to 0.2 with the explosion sound at pitch 0.25; it is still
		// 0.2 after 0.4 more seconds and back to 1 with pitch 1 a second after that.
		Game.Until(() => Time.timeScale == 0.2f, 1);
		Assert.Equal(0.25f, AudioManager.instance.boomExplosionSound.audio.pitch, 2);
		StandIn.Run(0.4f);
		Assert.Equal(0.2f, Time.timeScale);
		StandIn.Run(1);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, AudioManager.instance.boomExplosionSound.audio.pitch);
	}
}

public class SpecialSphereTests
{
	/// <summary>
	/// Level with one ball button and a wide floor tagged floor six units down; all four special
	/// counts are set to 1 afterward so the launch that follows always has a sphere to spend.
	/// </summary>
	static void Level(GameObject prefab, System.Action more = null)
	{
		Game.Level("Level1_2", () => {
			Game.BallButton("button", prefab, -2);
			Game.Box("floor", new Vector3(0, -6, 0), new Vector3(1000, 1, 1000), "floor");
			if (more != null) more();
		});
		LevelManager.sphereHeavyCount = LevelManager.sphereHomingCount = LevelManager.sphereIceCount = LevelManager.sphereDecoyCount = 1;
	}

	// Puts the floor under the sphere: it lands in the next frame.
	static void Land(GameObject sphere)
	{
		// The floor is moved to where the sphere will be after one frame of its current velocity,
		// so the next frame brings the landing.
		GameObject.Find("floor").transform.position = sphere.transform.position + sphere.rigidbody.velocity * Time.deltaTime;
		StandIn.Frame();
	}

	[Fact]
	public void TheHeavySphereBouncesAndBreaksAfterFifteenSeconds()
	{
		Game.Reset();
		Level(Game.SpherePrefab(playerSphere.PlayerType.heavy));
		GameObject sphere = Game.Launch("button");
		Assert.True(Game.Sound("sphereLaunchHeavySound").isPlaying);
		Land(sphere);
		Assert.True(Game.Sound("sphereBounceHeavySound1").isPlaying || Game.Sound("sphereBounceHeavySound2").isPlaying);
		// The sphere is still there at 14.5 seconds and gone at 15, leaving its break object and
		// the explosion sound.
		StandIn.Run(14.5f);
		Assert.True(sphere != null);
		StandIn.Run(0.5f);
		Assert.True(sphere == null);
		Assert.NotNull(GameObject.Find("heavyBreak(Clone)"));
		Assert.True(Game.Sound("boomExplosionSound").isPlaying);
	}

	[Fact]
	public void TheHomingSphereLocksOnTheFirstEnemyInItsZoneAndBreaksOnIt()
	{
		Game.Reset();
		GameObject prefab = Game.SpherePrefab(playerSphere.PlayerType.homing);
		// A 40 by 20 by 40 trigger under the prefab is the zone; the target three units to the
		// side and 30 ahead falls inside it.
		GameObject zone = Game.Box("lockOn", Vector3.zero, new Vector3(40, 20, 40), "Untagged", 0, prefab.transform);
		zone.GetComponent<Collider>().isTrigger = true;
		zone.AddComponent<sphereLockOn>();
		Game.Make("trail", Vector3.zero, "Untagged", 0, prefab.transform).AddComponent<TrailRenderer>().enabled = false;
		Level(prefab, () => Game.Box("target", new Vector3(3, 0, 30), Vector3.one, "enemy"));
		GameObject sphere = Game.Launch("button");
		GameObject target = GameObject.Find("target");
		// Once the lock sound plays and one frame passes, gravity is off, the trail is on and the
		// velocity points at the target to within a dot product of 0.99.
		Game.Until(() => Game.Sound("homingLockSound").isPlaying);
		StandIn.Frame();
		Assert.False(sphere.rigidbody.useGravity);
		Assert.True(sphere.GetComponentInChildren<TrailRenderer>().enabled);
		Vector3 toTarget = (target.transform.position - sphere.transform.position).normalized;
		Assert.True(Vector3.Dot(sphere.rigidbody.velocity.normalized, toTarget) > 0.99f);
		StandIn.Run(2);
		Assert.True(sphere == null);
		Assert.NotNull(GameObject.Find("homingBreak(Clone)"));
	}

	[Fact]
	public void TheIceSphereLeavesAPatchThatIcesCubesAndAwardsTheIceAchievements()
	{
		Game.Reset();
		GameObject prefab = Game.SpherePrefab(playerSphere.PlayerType.ice);
		GameObject patch = Game.Box("icePatch", Vector3.zero, Vector3.one, "Untagged");
		patch.GetComponent<Collider>().isTrigger = true;
		patch.AddComponent<icePatch>().particleIcedPrefab = StandIn.Prefab(new GameObject("particleIced"));
		Game.Make("particles", Vector3.zero, "Untagged", 0, patch.transform).AddComponent<ParticleEmitter>().emit = true;
		((playerSphere)prefab.GetComponent("playerSphere")).icePatch = StandIn.Prefab(patch);
		((playerSphere)prefab.GetComponent("playerSphere")).particleIcedPrefab = StandIn.Prefab(new GameObject("particleIced"));
		Level(prefab);
		GameObject sphere = Game.Launch("button");
		Land(sphere);
		Assert.True(sphere == null);
		Assert.True(Game.Sound("iceStartSound").isPlaying);
		GameObject ice = GameObject.Find("icePatch(Clone)");
		Vector3 at = ice.transform.position;
		cubeEnemy[] cubes = new cubeEnemy[30];
		// Thirty cubes in six columns and five rows, 1.5 apart around the patch: x from -3.75 to
		// 3.75, y from -3 to 3, the first ten fire cubes, so cubes[14] sits at (-0.75, 0) from the
		// patch.
		for (int i = 0; i < 30; i++)
			cubes[i] = Game.Cube(i < 10 ? cubeEnemy.CubeSize.fire : cubeEnemy.CubeSize.small, at + new Vector3(-3.75f + i % 6 * 1.5f, -3 + i / 6 * 1.5f, 0));
		// The mini cube 4.5 below the patch has no gravity, so it stays in place while the patch
		// acts on it.
		GameObject mini = Game.Box("mini", at + new Vector3(0, -4.5f, 0), Vector3.one, "enemyMini");
		mini.AddComponent<Rigidbody>().useGravity = false;
		mini.AddComponent<Renderer>();
		mini.AddComponent<cubeEnemyMini>().iceMaterial = Game.IceMaterial;

		// After 0.75 seconds the mini is iced but cubes[14] is still red; its speed is read here
		// to compare after it thaws.
		StandIn.Run(0.75f);
		Assert.Same(Game.IceMaterial, mini.renderer.sharedMaterial);
		Assert.Same(Game.CubeRed, cubes[14].renderer.sharedMaterial);
		float icedSpeed = cubes[14].speed;
		// By 1.5 seconds every cube is iced, achievements 29 and 41 are each 1 and the fire cubes'
		// emitters are off.
		StandIn.Run(0.75f);
		Assert.All(cubes, c => Assert.Same(Game.IceMaterial, c.renderer.sharedMaterial));
		Assert.Equal(1, GameManager.instance.Achievements[29]);
		Assert.Equal(1, GameManager.instance.Achievements[41]);
		Assert.False(cubes[0].transform.Find("particleFireCube").GetComponent<ParticleEmitter>().emit);
		// The patch's particles still emit at 16.5 seconds, stop by 18.5, and the patch is gone by
		// 21.5.
		StandIn.Run(15);
		Assert.True(ice.GetComponentInChildren<ParticleEmitter>().emit);
		StandIn.Run(2);
		Assert.False(ice.GetComponentInChildren<ParticleEmitter>().emit);
		StandIn.Run(3);
		Assert.True(ice == null);
		StandIn.Run(10);
		// Ten seconds later cubes[14] is red again and moves at twice its iced speed, between 1
		// and 1.2.
		Assert.Same(Game.CubeRed, cubes[14].renderer.sharedMaterial);
		Assert.Equal(icedSpeed * 2, cubes[14].speed);
		Assert.InRange(cubes[14].speed, 1f, 1.2f);
	}

	[Fact]
	public void ALandedDecoyDrawsTheCubesUntilOneBreaksIt()
	{
		Game.Reset();
		GameObject prefab = Game.SpherePrefab(playerSphere.PlayerType.decoy);
		Level(prefab, () => Game.Cube(cubeEnemy.CubeSize.small, new Vector3(0, 0, 20)));
		GameObject cameraParent = GameObject.Find("mainCameraParent");
		cubeEnemy cube = StandIn.FindAll<cubeEnemy>()[0];
		Transform pusher = cube.transform.Find("pusher");
		GameObject decoy = Game.Launch("button");
		// The decoy is stopped and held 15 units to the side of the cube at the same z before it
		// lands, so the pull comes only along x.
		decoy.rigidbody.velocity = Vector3.zero;
		decoy.rigidbody.useGravity = false;
		decoy.transform.position = new Vector3(15, 0, 20);
		Land(decoy);
		Assert.Same(decoy, LevelManager.enemyTarget);
		Assert.True(Game.Sound("decoyHeartSound").isPlaying);

		// The next push starts behind the cube as seen from the decoy.
		Game.Until(() => pusher.position.y < cube.transform.position.y - 0.7f);
		Vector3 behind = pusher.position - cube.transform.position;
		// With the decoy on +x the pusher is on the -x side, more than 0.4 away and within 0.05 on
		// z.
		Assert.True(behind.x < -0.4f && System.Math.Abs(behind.z) < 0.05f);

		// Putting the cube on the decoy breaks it in one frame and hands the enemy target back to
		// the camera parent, where it stays for the next three seconds.
		cube.transform.position = decoy.transform.position;
		StandIn.Frame();
		Assert.True(decoy == null);
		Assert.NotNull(GameObject.Find("decoyBreak(Clone)"));
		Assert.Same(cameraParent, LevelManager.enemyTarget);
		cube.transform.position = new Vector3(0, 0, 20);
		StandIn.Run(3);
		Assert.Same(cameraParent, LevelManager.enemyTarget);
	}
}
