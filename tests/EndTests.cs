/*
 * xUnit tests that play levels through the engine stub and check how a level ends: lives lost to
 * cubes that reach the camera, the pass and fail screens, stored stars, scores and money, the last
 * level's end sequence, endless runs and achievements. Each test starts with Game.Reset, builds a
 * scene with Level, Game.Level or Game.Screen, advances time with StandIn.Frame and StandIn.Run,
 * and then reads results from GameManager.instance, LevelManager's static fields, PlayerPrefs and
 * the objects found by name. Ram and Drop move one cube for a single frame to cost a life or score
 * a kill, and TurnedIn reads which HUD button groups the end screen has rotated.
 */
using UnityEngine;
using Xunit;

public class EndTests
{
	/// <summary>
	/// Every level in these tests gets scoring and a ball button named "button" holding the normal
	/// sphere prefab; more runs inside the same setup callback, after the button exists.
	/// </summary>
	static void Level(string scene, System.Action more = null)
	{
		Game.Level(scene, () => {
			Game.Scoring();
			Game.BallButton("button", Game.SpherePrefab(playerSphere.PlayerType.normal), -2);
			if (more != null) more();
		});
	}

	/// <summary>
	/// Compares exactly with 0, which holds because eulerAngles wraps any angle above 359.9995 to
	/// 0, so a turn that lands a hair below 360 still counts as turned in.
	/// </summary>
	static bool TurnedIn(string group) { return GameObject.Find("HUDButtons").transform.Find(group).localEulerAngles.y == 0; }

	// A cube rams the camera: it overlaps mainCameraParent for one frame and goes back.
	static void Ram(cubeEnemy cube)
	{
		Vector3 was = cube.transform.position;
		// Only the camera's world position is copied, so the cube sits exactly on mainCameraParent
		// for the next frame.
		cube.transform.position = GameObject.Find("mainCameraParent").transform.position;
		StandIn.Frame();
		// Moving the cube back before the second frame keeps the overlap to one frame, so each Ram
		// costs exactly one life: the first test sees lives go from 3 to 2 after one Ram and to 0
		// after three.
		cube.transform.position = was;
		StandIn.Frame();
	}

	[Fact]
	public void EachCubeThatReachesTheCameraTakesALifeAndTheThirdFailsTheLevel()
	{
		Game.Reset();
		// Two small cubes, one to shoot and one to ram, plus a livesShatter prefab with one rigid
		// piece handed to the camera script so a lost life has something to spawn.
		Level("Level1_2", () => {
			Game.Cube(cubeEnemy.CubeSize.small, new Vector3(5, 0, 20));
			Game.Cube(cubeEnemy.CubeSize.small, new Vector3(-5, 0, 20));
			GameObject shatter = new GameObject("livesShatter");
			Game.Make("piece", Vector3.zero, "Untagged", 0, shatter.transform).AddComponent<Rigidbody>();
			shatter.AddComponent<livesShatter>();
			((mainCamera)GameObject.Find("mainCameraParent").GetComponent("mainCamera")).livesShatter = StandIn.Prefab(shatter);
		});
		cubeEnemy[] cubes = StandIn.FindAll<cubeEnemy>();
		// The kill of one small cube scores 100, the figure the later money checks build on.
		Game.Hit(Game.Launch("button"), cubes[0].gameObject);
		Assert.Equal(100, LevelManager.levelScore);
		StandIn.Run(2);

		Transform camera = GameObject.Find("mainCameraParent").transform;
		// After the first ram: one life gone, the damage sound playing, the camera rolled on z,
		// and a clone of the shatter prefab placed at the camera.
		Ram(cubes[1]);
		Assert.Equal(2, LevelManager.levelLives);
		Assert.True(Game.Sound("damageSound1").isPlaying);
		Assert.NotEqual(0f, camera.localEulerAngles.z);
		GameObject shattered = GameObject.Find("livesShatter(Clone)");
		Assert.Equal(camera.position, shattered.transform.position);
		// By 3.1 seconds the shatter clone is destroyed; == is needed here because a destroyed
		// object only equals null through the stub's operator, and Assert.Null would test the
		// reference.
		StandIn.Run(3.1f);
		Assert.True(shattered == null);
		Ram(cubes[1]);
		// Two rams leave one life, so no end screen yet.
		Assert.Null(GameObject.Find("cubeEndParent(Clone)"));
		Ram(cubes[1]);
		Assert.Equal(0, LevelManager.levelLives);
		Assert.False(LevelManager.spawnActive);
		Assert.NotNull(GameObject.Find("cubeEndParent(Clone)"));
		// The ramming cube is still alive after the third ram, checked with the stub's null rule.
		Assert.True(cubes[1] != null);

		GameManager game = GameManager.instance;
		// A failed Level1_2 stores 0 stars and 0 score in slot 2, but the 100 points from the kill
		// still reach money and PlayerPrefs.
		Assert.Equal(new[] { 0, 0 }, new[] { game.LevelStars[2], game.PlayerScores[2] });
		Assert.Equal(100, game.totalMoneyPoints);
		Assert.Equal(100, PlayerPrefs.GetInt("totalMoneyPoints"));
		Assert.False(Game.Sound("starBlingSound1").isPlaying);
		Assert.True(TurnedIn("failButtonsLeft") && TurnedIn("failButtonsRight"));
		// A fail turns in only the fail groups; the pass and normal button groups stay turned
		// away.
		Assert.False(TurnedIn("passButtonsLeft") || TurnedIn("buttonsLeft"));
	}

	[Fact]
	public void PassingALevelStoresItsResultPaysTheScoreAndOpensTheNextLevel()
	{
		Game.Reset();
		Level("Level1_2", () => Game.Cube(cubeEnemy.CubeSize.small, new Vector3(5, 0, 20)));
		Game.Hit(Game.Launch("button"), StandIn.FindAll<cubeEnemy>()[0].gameObject);
		// The end screen is absent 1.5 seconds after the kill and present by 2 seconds.
		StandIn.Run(1.5f);
		Assert.Null(GameObject.Find("cubeEndParent(Clone)"));
		StandIn.Run(0.5f);
		GameObject end = GameObject.Find("cubeEndParent(Clone)");
		Assert.NotNull(end);
		Assert.Equal(100, Game.Number(end.transform.Find("scoreParent"), 0.0517578125f));
		Assert.True(Game.Sound("starBlingSound1").isPlaying);
		Assert.True(TurnedIn("passButtonsLeft") && TurnedIn("passButtonsRight"));
		Assert.False(TurnedIn("failButtonsLeft") || TurnedIn("buttonsRight"));
		GameManager game = GameManager.instance;
		// A pass stores 1 star and score 100 in slot 2 and pays the 100 points into money.
		Assert.Equal(new[] { 1, 100, 100 }, new[] { game.LevelStars[2], game.PlayerScores[2], game.totalMoneyPoints });
		Assert.StartsWith("0|0|1|0", PlayerPrefs.GetString("saveGame"));
		StandIn.Run(2);
		// Both bars are compared after rounding to 2 decimals, so 0.8 and 1 only need to match to
		// that precision.
		Assert.Equal(0.8f, end.transform.Find("rankBar").localScale.y, 2);
		Assert.Equal(1f, end.transform.Find("rankBarGrey").localScale.y, 2);

		Game.Screen("LevelSelect", () => { Game.LevelBox(3, new Vector3(0, 0, 0)); Game.LevelBox(4, new Vector3(2, 0, 0)); });
		// Passing level 2 shows the play marker on box 3 while box 4 keeps its lock.
		Assert.True(GameObject.Find("cube3").transform.Find("play").renderer.enabled);
		Assert.True(GameObject.Find("cube4").transform.Find("locked").renderer.enabled);

		// A worse replay keeps the better result; the money still grows.
		game.LevelStars[2] = 3;
		game.PlayerScores[2] = 500;
		// With 3 stars and 500 stored by hand, the replay's 1 star and 100 points do not replace
		// them, yet money rises from 100 to 200.
		Level("Level1_2", () => Game.Cube(cubeEnemy.CubeSize.small, new Vector3(5, 0, 20)));
		Game.Hit(Game.Launch("button"), StandIn.FindAll<cubeEnemy>()[0].gameObject);
		StandIn.Run(2);
		Assert.Equal(new[] { 3, 500, 200 }, new[] { game.LevelStars[2], game.PlayerScores[2], game.totalMoneyPoints });
	}

	[Fact]
	public void OnTheLastLevelAPassBringsTheEndFirstAndALossTheResultAtOnce()
	{
		Game.Reset();
		// Level3_10 uses slot 30; three rams lose it and bring the ordinary end screen with 0
		// stars and no theEnd sequence.
		Level("Level3_10", () => Game.Cube(cubeEnemy.CubeSize.small, new Vector3(5, 0, 20)));
		cubeEnemy rammer = StandIn.FindAll<cubeEnemy>()[0];
		Ram(rammer); Ram(rammer); Ram(rammer);
		Assert.Null(GameObject.Find("theEndParent(Clone)"));
		Assert.NotNull(GameObject.Find("cubeEndParent(Clone)"));
		Assert.Equal(0, GameManager.instance.LevelStars[30]);
		Assert.True(TurnedIn("failButtonsLeft") && TurnedIn("failButtonsRight"));

		Level("Level3_10", () => Game.Cube(cubeEnemy.CubeSize.small, new Vector3(5, 0, 20)));
		GameObject sphere = Game.Launch("button");
		// The spare is a clone of the launched sphere placed at x = 40, away from the cube; the
		// test checks it ends on layer 10.
		GameObject spare = (GameObject)Object.Instantiate(sphere, new Vector3(40, 0, 0), Quaternion.identity);
		Game.Hit(sphere, StandIn.FindAll<cubeEnemy>()[0].gameObject);
		StandIn.Run(2);
		// A pass on this level brings theEndParent instead of the ordinary end screen.
		GameObject theEnd = GameObject.Find("theEndParent(Clone)");
		Assert.NotNull(theEnd);
		Assert.Null(GameObject.Find("cubeEndParent(Clone)"));
		Assert.Equal(10, spare.layer);

		GameObject endCube = theEnd.transform.Find("endCube").gameObject;
		StandIn.Run(1);
		// Hitting the end cube a second later plays its giant-cube sound at volume 0.6; two
		// seconds on, the ordinary end screen follows.
		Game.Hit(Game.Launch("button"), endCube);
		Assert.True(Game.Sound("cubeGiantSound1").isPlaying);
		Assert.Equal(0.6f, Game.Sound("cubeGiantSound1").volume);
		StandIn.Run(2);
		Assert.NotNull(GameObject.Find("cubeEndParent(Clone)"));
		// The end cube scores beyond the baseline counted at the start.
		Assert.Equal(2, GameManager.instance.LevelStars[30]);
	}

	[Fact]
	public void AnEndlessRunEndsWithItsLivesAndRecordsItsKills()
	{
		Game.Reset();
		Game.Managers("LevelSelectEndless");
		// The saved kill count is written before the level loads, and the level starts from it:
		// 199 kills.
		PlayerPrefs.SetInt("endlessSave1", 199);
		Level("Endless1", () => {
			EndlessManager spawner = new GameObject("EndlessManager").AddComponent<EndlessManager>();
			// Every cube kind of the spawner points at one small-cube prefab, so whatever it
			// spawns is a small cube at the endlessSP point.
			spawner.cubeSmall = spawner.cubeHeavySmall = spawner.cubeLarge = spawner.cubeHeavyLarge = spawner.cubeGhost = spawner.cubeFire = spawner.cubeShielder =
				StandIn.Prefab(Game.Cube(cubeEnemy.CubeSize.small, Vector3.zero).gameObject);
			Game.Make("spawnPoint", new Vector3(5, 0, 20), "endlessSP");
		});
		Assert.Equal(199, LevelManager.levelKillCount);
		StandIn.Run(2.1f);
		cubeEnemy first = StandIn.FindAll<cubeEnemy>()[0];
		// By 2.1 seconds the first spawned cube stands on the spawn point.
		Assert.Equal(new Vector3(5, 0, 20), first.transform.position);
		Game.Hit(Game.Launch("button"), first.gameObject);
		// One kill takes the count from 199 to 200, and the lives display shows it.
		Assert.Equal(200, LevelManager.levelKillCount);
		Assert.Equal(200, Game.Number(GameObject.Find("scoreLives").transform, 0.0292968750f));
		StandIn.Run(2);
		cubeEnemy rammer = StandIn.FindAll<cubeEnemy>()[0];
		Ram(rammer); Ram(rammer); Ram(rammer);
		// Three rams end the run: spawning stops, the endless end screen shows 200, KillCounts[1]
		// holds 200 and the saved run is deleted.
		Assert.False(LevelManager.spawnActive);
		GameObject end = GameObject.Find("cubeEndParentEndless(Clone)");
		Assert.NotNull(end);
		Assert.Equal(200, Game.Number(end.transform.Find("scoreParent"), 0.0517578125f));
		Assert.Equal(200, GameManager.instance.KillCounts[1]);
		Assert.False(PlayerPrefs.HasKey("endlessSave1"));
		// 200 kills do not earn achievement 42; the last test earns it at 500.
		Assert.Equal(0, GameManager.instance.Achievements[42]);
		int cubes = StandIn.FindAll<cubeEnemy>().Length;
		StandIn.Run(6);
		// Six more seconds add no cubes and do not write the save key back.
		Assert.Equal(cubes, StandIn.FindAll<cubeEnemy>().Length);
		Assert.False(PlayerPrefs.HasKey("endlessSave1"));

		Game.Screen("LevelSelectEndless", () => { Game.EndlessBox(1, Vector3.zero); Game.EndlessBox(2, new Vector3(2, 0, 0)); Game.EndlessBox(3, new Vector3(4, 0, 0)); });
		// Endless box 1 shows the recorded 200 kills; box 2 is unlocked and box 3 still locked.
		Assert.Equal(200, Game.Number(GameObject.Find("endless1").transform.Find("boxScore"), 0.051757812f));
		Assert.False(GameObject.Find("endless2").transform.Find("locked").renderer.enabled);
		Assert.True(GameObject.Find("endless3").transform.Find("locked").renderer.enabled);
	}

	/// <summary>
	/// Returns the Achievements entry for each given number in order; the asserts read 1 as earned
	/// and 0 as not.
	/// </summary>
	static int[] Earned(params int[] numbers) { return System.Array.ConvertAll(numbers, n => GameManager.instance.Achievements[n]); }

	// Falls off the platform: destroyed and scored as a kill.
	static void Drop(cubeEnemy cube)
	{
		// One frame at y = -11 is all the fall gets.
		cube.transform.position = new Vector3(0, -11, 20);
		StandIn.Frame();
	}

	[Fact]
	public void TheEndOfALevelAwardsTheAchievementsWhoseRulesItMeets()
	{
		// Level2_7 with one normal sphere and one life left, reaching 10 stars with one perfect
		// level, 100,000 money and 1,000,000 points over all levels.
		Game.Reset();
		Level("Level2_7", () => { Game.Cube(cubeEnemy.CubeSize.small, new Vector3(5, 0, 20)); Game.Cube(cubeEnemy.CubeSize.small, new Vector3(-5, 0, 20)); });
		GameManager game = GameManager.instance;
		game.LevelStars[1] = 4; game.LevelStars[2] = 3; game.LevelStars[3] = 3;
		// Score 999,900 and money 99,900 sit 100 below the 1,000,000 and 100,000 marks the comment
		// above names, so this run's points carry both past them.
		game.PlayerScores[1] = 999900;
		game.totalMoneyPoints = 99900;
		cubeEnemy[] cubes = StandIn.FindAll<cubeEnemy>();
		// Two rams leave one life, the dropped cube goes as a kill, and one launched sphere kills
		// the other, so the pass is won with a single normal sphere.
		Ram(cubes[1]); Ram(cubes[1]);
		Drop(cubes[1]);
		StandIn.Run(1);
		Game.Hit(Game.Launch("button"), cubes[0].gameObject);
		StandIn.Run(2);
		Assert.NotNull(GameObject.Find("cubeEndParent(Clone)"));
		// Achievements 7, 11, 24, 26, 27, 28 and 39 are earned by this end; 8, 12, 30, 40 and 42
		// are not.
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 1 }, Earned(7, 11, 24, 26, 27, 28, 39));
		Assert.Equal(new[] { 0, 0, 0, 0, 0 }, Earned(8, 12, 30, 40, 42));
		Assert.True(Game.Sound("achievementSound").isPlaying);

		// Another level, with two decoys only, all lives and a score of 100,000.
		Game.Reset();
		Game.Level("Level1_2", () => {
			Game.Scoring();
			Game.BallButton("button", Game.SpherePrefab(playerSphere.PlayerType.decoy), -2);
			Game.Cube(cubeEnemy.CubeSize.small, new Vector3(5, 0, 20));
		});
		// smallValue and the decoy count are set after the level is built, so the single dropped
		// small cube brings the 100,000 score with two decoys launched.
		GameManager.instance.smallValue = 100000;
		LevelManager.sphereDecoyCount = 2;
		Game.Launch("button");
		StandIn.Run(1);
		Game.Launch("button");
		Drop(StandIn.FindAll<cubeEnemy>()[0]);
		StandIn.Run(2);
		// These rules give 30 and 40, while the ones met by the first level, 7, 24, 26 and 28,
		// stay unearned.
		Assert.Equal(new[] { 1, 1 }, Earned(30, 40));
		Assert.Equal(new[] { 0, 0, 0, 0 }, Earned(7, 24, 26, 28));

		// An endless run of 500 kills.
		Game.Reset();
		Game.Managers("LevelSelectEndless");
		PlayerPrefs.SetInt("endlessSave1", 499);
		Level("Endless1", () => { Game.Cube(cubeEnemy.CubeSize.small, new Vector3(5, 0, 20)); Game.Cube(cubeEnemy.CubeSize.small, new Vector3(-5, 0, 20)); new GameObject("EndlessManager").AddComponent<EndlessManager>(); });
		// Spawning is switched off, so only the two placed cubes take part: one drop takes the
		// saved 499 kills to 500, and three rams end the run.
		LevelManager.spawnActive = false;
		cubes = StandIn.FindAll<cubeEnemy>();
		Drop(cubes[0]);
		Ram(cubes[1]); Ram(cubes[1]); Ram(cubes[1]);
		Assert.Equal(1, GameManager.instance.Achievements[42]);
	}
}
