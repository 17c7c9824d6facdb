using UnityEngine;
using Xunit;

public class PlayTests
{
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

		Game.Tap(GameObject.Find("buttonNormal"));
		GameObject sphere = ((flickPad)pad.GetComponent("flickPad")).currentSphere;
		playerSphere PS = (playerSphere)sphere.GetComponent("playerSphere");
		Assert.Same(sphere, LevelManager.activeSphere);
		Assert.Equal(playerSphere.SphereState.lifting, PS.sphereState);
		Assert.Equal(1, lift.liftDir);
		Assert.Equal(1, LevelManager.sphereNormalUsed);
		Assert.True(Game.Sound("lifterSound").isPlaying);
		Assert.Equal(-2.52f, pad.transform.localPosition.z);

		Game.Tap(GameObject.Find("buttonNormal"));
		Assert.True(Game.Sound("buttonCancelSound").isPlaying);
		Assert.Equal(1, LevelManager.sphereNormalUsed);
		Assert.Single(GameObject.FindGameObjectsWithTag("sphere"));

		StandIn.Run(1);
		Assert.Equal(1.3f, lift.transform.position.y, 3);
		Assert.Equal(1, LevelManager.liftPos);
		Assert.Equal(playerSphere.SphereState.readyToLaunch, PS.sphereState);

		Game.Drag(pad, new Vector3(0, 100, 0));
		Assert.Equal(playerSphere.SphereState.launched, PS.sphereState);
		Assert.InRange(sphere.rigidbody.velocity.z, 275f, 550f);
		Assert.Equal(0f, sphere.rigidbody.velocity.x, 3);
		Assert.True(Game.Sound("sphereLaunchSound").isPlaying);
		Assert.Equal(-50f, pad.transform.localPosition.z);
		StandIn.Run(1);
		Assert.Equal(-1, LevelManager.liftPos);
		Assert.Equal(-0.35f, lift.transform.position.y, 3);
		StandIn.Run(10);
		Assert.Equal(10, sphere.layer);
		StandIn.Run(3);
		Assert.True(sphere == null);

		// A special sphere is spent from both counts; with none left it cannot be chosen.
		LevelManager.sphereDecoyCount = GameManager.instance.sphereDecoyCount = 1;
		Game.Tap(GameObject.Find("buttonDecoy"));
		Assert.Equal(new[] { 0, 0, 1 }, new[] { LevelManager.sphereDecoyCount, GameManager.instance.sphereDecoyCount, LevelManager.sphereDecoyUsed });
		Assert.Equal(1, LevelManager.sphereNormalUsed);
		StandIn.Run(1);
		Game.Drag(pad, new Vector3(0, 100, 0));
		StandIn.Run(1);
		Game.Sound("buttonCancelSound").Stop();
		Game.Tap(GameObject.Find("buttonDecoy"));
		Assert.True(Game.Sound("buttonCancelSound").isPlaying);
		Assert.Equal(1, LevelManager.sphereDecoyUsed);
	}
}
