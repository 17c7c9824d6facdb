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

public class AimTests
{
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

		Game.Drag(pad, new Vector3(100, 0, 0));
		Assert.Equal(18f, cameraParent.eulerAngles.y, 2);
		Game.Drag(pad, new Vector3(300, 0, 0));
		Game.Drag(pad, new Vector3(300, 0, 0));
		Assert.Equal(40f, cameraParent.eulerAngles.y, 2);
		Game.Drag(pad, new Vector3(-300, 0, 0));
		Game.Drag(pad, new Vector3(-300, 0, 0));
		Game.Drag(pad, new Vector3(-300, 0, 0));
		Assert.Equal(320f, cameraParent.eulerAngles.y, 2);
		Game.Drag(pad, new Vector3(0, -300, 0));
		Assert.Equal(30f, cameraParent.eulerAngles.x, 2);
		Game.Drag(pad, new Vector3(0, 300, 0));
		Game.Drag(pad, new Vector3(0, 300, 0));
		Game.Drag(pad, new Vector3(0, 300, 0));
		Game.Drag(pad, new Vector3(0, 300, 0));
		Assert.Equal(345f, cameraParent.eulerAngles.x, 2);

		// Invert: the same swipe turns the other way.
		Game.Tap(settings.Find("buttonCalibrateInvert").gameObject);
		Assert.Equal(2, GameManager.instance.swipeOrTilt);
		Assert.Equal(2, PlayerPrefs.GetInt("swipeOrTilt"));
		Assert.True(settings.Find("menuSwipe").renderer.enabled);
		Game.Drag(pad, new Vector3(-100, 0, 0));
		Assert.Equal(338f, cameraParent.eulerAngles.y, 2);
		Game.Tap(settings.Find("buttonCalibrateInvert").gameObject);
		Assert.Equal(1, GameManager.instance.swipeOrTilt);

		// Tilt: calibrated where the device is held, then the accelerometer sets the angles.
		StandIn.Run(1);
		StandIn.Acceleration(new Vector3(0, 0, -1));
		Game.Tap(settings.Find("buttonSwipeOrTilt").gameObject);
		Assert.Equal(0, PlayerPrefs.GetInt("swipeOrTilt"));
		Assert.True(settings.Find("menuTiltOn").renderer.enabled);
		Assert.True(settings.Find("menuCalibrate").renderer.enabled);
		StandIn.Acceleration(new Vector3(0.2f, 0, -1));
		StandIn.Run(0.5f);
		Assert.InRange(cameraParent.localEulerAngles.x, 1f, 17f);
		StandIn.Run(5);
		Assert.Equal(18f, cameraParent.localEulerAngles.x, 0);
		Game.Drag(pad, new Vector3(100, 0, 0));
		Assert.Equal(18f, cameraParent.localEulerAngles.x, 0);
	}
}
