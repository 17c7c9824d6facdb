using UnityEngine;
using Xunit;

public class CubeTests
{
	static void Level(string scene, System.Action more)
	{
		Game.Level(scene, () => { Game.Scoring(); more(); });
	}

	// A sphere of that type, or another object with that tag, that runs into the cube.
	static GameObject Into(cubeEnemy cube, string tag, playerSphere.PlayerType type = playerSphere.PlayerType.normal)
	{
		GameObject hitter = tag == "playerSphere" ? (GameObject)Object.Instantiate(Game.SpherePrefab(type)) : Game.Box("hitter", Vector3.zero, new Vector3(.5f, .5f, .5f), tag);
		if (hitter.rigidbody == null) hitter.AddComponent<Rigidbody>();
		hitter.rigidbody.useGravity = false;
		hitter.transform.position = cube.transform.position + new Vector3(0, 0, -3);
		if (tag == "playerSphere") ((playerSphere)hitter.GetComponent("playerSphere")).sphereState = playerSphere.SphereState.launched;
		StandIn.Frame();
		hitter.transform.position = cube.transform.position;
		StandIn.Frame();
		Object.Destroy(hitter);
		StandIn.Frame();
		return hitter;
	}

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
		cubeEnemy[] cubes = StandIn.FindAll<cubeEnemy>();
		cubeEnemy mover = cubes[0], still = cubes[1], delayed = cubes[2], shielder = cubes[3];
		Assert.InRange(mover.speed, 1.2f, 1.5f);
		Transform pusher = mover.transform.Find("pusher");
		Assert.True(pusher.gameObject.active);
		Vector3 camera = GameObject.Find("mainCameraParent").transform.position;
		Vector3 behind = (mover.transform.position - camera).normalized * .45f;
		Assert.Equal(mover.transform.position + new Vector3(behind.x, -.78f, behind.z), pusher.position + (pusher.position - pusher.position), new Near());
		Vector3 start = pusher.position;
		StandIn.Run(0.5f);
		Assert.Equal(0.5f * mover.speed, pusher.position.y - start.y, 1);
		Assert.True(Vector3.Distance(pusher.position - Vector3.up * pusher.position.y, camera - Vector3.up * camera.y) < Vector3.Distance(start - Vector3.up * start.y, camera - Vector3.up * camera.y));
		Game.Until(() => pusher.position.y < start.y + 0.1f, 3);

		// Still and delayed cubes wait: on layer 15, without a push, until they fall or their delay ends.
		Assert.Equal(15, still.gameObject.layer);
		Assert.False(still.transform.Find("pusher").gameObject.active);
		Assert.Equal(cubeEnemy.CubeState.delayed, delayed.cubeState);
		StandIn.Run(2);
		Assert.Equal(cubeEnemy.CubeState.move, delayed.cubeState);
		Assert.Equal(0, delayed.gameObject.layer);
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
		Vector3 toward = (camera - shielder.transform.position).normalized * 3;
		Assert.Equal(shielder.transform.position.x + toward.x, shieldClone.transform.position.x, 1);
		StandIn.Run(3);
		Assert.Equal(cubeEnemy.CubeState.move, shielder.cubeState);
	}

	class Near : System.Collections.Generic.IEqualityComparer<Vector3>
	{
		public bool Equals(Vector3 a, Vector3 b) { return Vector3.Distance(a, b) < 0.05f; }
		public int GetHashCode(Vector3 v) { return 0; }
	}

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
		cubeEnemy large = cubes[0], fire = cubes[1], huge = cubes[2], small = cubes[3], far = cubes[4], falling = cubes[5];
		GameManager game = GameManager.instance;

		Into(large, "playerSphere", playerSphere.PlayerType.homing);
		Assert.Equal(4, large.hitPoints);
		Into(large, "sphereExplosion");
		Into(large, "enemyMini");
		Assert.Equal(2, large.hitPoints);
		Into(large, "enemyMini2");
		Assert.True(large == null);
		Assert.Equal(100, LevelManager.levelScore);
		Assert.Equal(1, game.totalKillCount);
		Assert.True(Game.Sound("cubeExplosionSound1").isPlaying);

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
		game.totalKillCount = 19;
		Into(fire, "playerSphere");
		Assert.True(fire == null);
		Assert.Equal(1, game.Achievements[15]);
		Assert.Equal(0, game.Achievements[16]);
		cubeEnemyMini[] pieces = System.Array.FindAll(StandIn.FindAll<cubeEnemyMini>(), p => p.transform.position.x > -20);
		Assert.Equal(2, pieces.Length);
		Assert.All(pieces, p => Assert.Same(Game.IceMaterial, p.renderer.sharedMaterial));
		Assert.All(pieces, p => Assert.True(p.rigidbody.velocity.y > 0 && p.transform.parent == null));

		game.totalKillCount = 999;
		Into(huge, "playerSphere");
		Assert.Equal(new[] { 1, 1, 1, 1, 1 }, new[] { game.Achievements[16], game.Achievements[17], game.Achievements[18], game.Achievements[19], game.giantKillCount });
		Assert.Equal(0, game.Achievements[20]);
		game.giantKillCount = 9;
		cubeEnemy giant = Game.Cube(cubeEnemy.CubeSize.huge, new Vector3(2, 0, 20), cubeEnemy.CubeState.still);
		giant.hitPoints = 1;
		Into(giant, "playerSphere");
		Assert.Equal(1, game.Achievements[20]);

		Into(small, "playerSphere");
		Assert.Equal(0, game.Achievements[25]);
		Into(far, "playerSphere");
		Assert.Equal(1, game.Achievements[25]);

		// A cube that falls off the platform is destroyed the same way.
		int kills = game.totalKillCount;
		falling.transform.position = new Vector3(10, -11, 20);
		StandIn.Frame();
		Assert.True(falling == null);
		Assert.Equal(kills + 1, game.totalKillCount);
	}
}
