// What the tests share: a clean world, the two manager prefabs that bootstrap instantiates (as the
// first scene holds them), and taps read by touchManager.
using System;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	// An empty world, and the scripts' static state as a fresh start has it.
	public static void Reset()
	{
		StandIn.Reset();
		mainCamera.isExitOn = mainCamera.isMenuOn = mainCamera.isBuyOn = mainCamera.isAchieveOn = mainCamera.isTutOn = false;
		LevelManager.enemyTarget = LevelManager.activeSphere = null;
		LevelManager.spawnActive = true;
	}

	public static GameObject GameManagerPrefab()
	{
		GameObject prefab = new GameObject("GameManager");
		prefab.AddComponent<GameManager>();
		prefab.AddComponent<GUIText>();
		return StandIn.Prefab(prefab);
	}

	// AudioManager with one child per sound that its Awake looks up (its GameObject fields), each
	// with an AudioSource and a blank clip.
	public static GameObject AudioManagerPrefab()
	{
		GameObject prefab = new GameObject("AudioManager");
		prefab.AddComponent<AudioManager>();
		foreach (FieldInfo f in typeof(AudioManager).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			if (f.FieldType == typeof(GameObject)) {
				GameObject sound = new GameObject(f.Name);
				sound.transform.parent = prefab.transform;
				sound.AddComponent<AudioSource>().clip = new AudioClip(f.Name, 1f);
			}
		return StandIn.Prefab(prefab);
	}

	// The bootstrap object a scene starts with; call inside a build.
	public static bootstrap Bootstrap()
	{
		bootstrap start = new GameObject("bootstrap").AddComponent<bootstrap>();
		start.GameManager = GameManagerPrefab();
		start.AudioManagerz = AudioManagerPrefab();
		return start;
	}

	// Both managers in an otherwise empty scene of that name, started.
	public static void Managers(string scene)
	{
		StandIn.AddScene(scene, () => Bootstrap());
		StandIn.Load(scene);
		StandIn.Frame();
	}

	public static AudioSource Sound(string name) { return AudioManager.instance.transform.Find(name).audio; }

	public static GameObject Make(string name, Vector3 localPosition, string tag = "Untagged", int layer = 0, Transform parent = null)
	{
		GameObject go = new GameObject(name) { tag = tag, layer = layer };
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = localPosition;
		return go;
	}

	// An object with a collider, the box of its scale.
	public static GameObject Box(string name, Vector3 localPosition, Vector3 scale, string tag = "Untagged", int layer = 0, Transform parent = null)
	{
		GameObject go = Make(name, localPosition, tag, layer, parent);
		go.transform.localScale = scale;
		go.AddComponent<Collider>();
		return go;
	}

	// A level scene as far as the lift, the flick pad and the ball buttons go: the camera on
	// mainCameraParent looks along +z, the HUD pieces sit on layer 11 in front of it.
	public static void Level(string scene, Action more = null)
	{
		StandIn.AddScene(scene, () => {
			Bootstrap();
			new GameObject("LevelManager").AddComponent<LevelManager>();
			GameObject parent = Make("mainCameraParent", new Vector3(0, 1, -8), "mainCameraParent");
			parent.AddComponent<mainCamera>();
			GameObject camera = Make("Main Camera", Vector3.zero, "MainCamera", 0, parent.transform);
			camera.AddComponent<Camera>();
			camera.AddComponent<touchManager>();
			GameObject menu = Make("menu", new Vector3(0, 1, 0), "Untagged", 0, Make("HUD", new Vector3(0, 0, 4), "Untagged", 0, parent.transform).transform);
			Box("menuPause", new Vector3(-.04f, -.04f, 0), new Vector3(.3f, .3f, .1f), "Untagged", 11, menu.transform).AddComponent<menuPause>();
			Box("menuClose", new Vector3(.5f, -.04f, 0), new Vector3(.3f, .3f, .1f), "Untagged", 11, menu.transform).AddComponent<menuPause>();
			Make("menuBottom", new Vector3(.42f, .42f, 0), "Untagged", 0, menu.transform);
			Make("menuTop", new Vector3(.42f, .42f, 0), "Untagged", 0, menu.transform);
			Make("tutorial", Vector3.zero, "tutorial").AddComponent<tutorial>();
			Make("lifter", new Vector3(0, -0.35f, 0), "lifter").AddComponent<lifter>();
			Box("flickPad", Vector3.zero, new Vector3(3, 1.5f, .1f), "flickPad", 11).AddComponent<flickPad>();
			if (more != null) more();
		});
		StandIn.Load(scene);
		StandIn.Frame();
	}

	public static buttonSphere BallButton(string name, GameObject spherePrefab, float x)
	{
		buttonSphere button = Box(name, new Vector3(x, -.5f, -4), new Vector3(.5f, .5f, .1f), "Untagged", 11).AddComponent<buttonSphere>();
		button.spherePrefab = spherePrefab;
		return button;
	}

	// A sphere prefab of that type, with its shadow and the break prefabs its type uses.
	public static GameObject SpherePrefab(playerSphere.PlayerType type)
	{
		GameObject sphere = Box("sphere" + type, Vector3.zero, new Vector3(.5f, .5f, .5f), "sphere", 8);
		sphere.AddComponent<Rigidbody>();
		Make("shadowSphere", Vector3.zero, "Untagged", 0, sphere.transform).AddComponent<Renderer>();
		playerSphere script = sphere.AddComponent<playerSphere>();
		script.playerType = type;
		script.decoyBreak = StandIn.Prefab(new GameObject("decoyBreak"));
		script.homingBreak = StandIn.Prefab(new GameObject("homingBreak"));
		script.heavyBreak = StandIn.Prefab(new GameObject("heavyBreak"));
		return StandIn.Prefab(sphere);
	}

	public static Vector3 ScreenPoint(GameObject target) { return StandIn.ScreenPoint(Camera.main, target.transform.position); }

	// A press and release at the target's place on the screen, read by touchManager.
	public static void Tap(GameObject target)
	{
		Vector3 at = ScreenPoint(target);
		StandIn.Mouse(at, true);
		StandIn.Frame();
		StandIn.Mouse(at, false);
		StandIn.Frame();
	}

	// A press on the target, a move by the offset in pixels and a release there.
	public static void Drag(GameObject target, Vector3 offset)
	{
		Vector3 at = ScreenPoint(target);
		StandIn.Mouse(at, true);
		StandIn.Frame();
		StandIn.Mouse(at + offset, true);
		StandIn.Frame();
		StandIn.Mouse(at + offset, false);
		StandIn.Frame();
	}
}
