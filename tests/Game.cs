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
		LevelManager.boomPreplay = LevelManager.tutorialStep = SplosionManager.j = 0;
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
	// The managers come from the screen before, which sets the box and level as levelBox and
	// levelBoxEndless do ("Level2_3", "Endless1").
	public static void Level(string scene, Action more = null)
	{
		Managers("LevelSelect");
		GameManager game = GameManager.instance;
		if (scene.StartsWith("Endless")) {
			game.boxSelected = game.currentBox = -1;
			game.currentLevel = int.Parse(scene.Substring(7));
		} else {
			string[] parts = scene.Substring(5).Split('_');
			game.boxSelected = game.currentBox = int.Parse(parts[0]);
			game.currentLevel = int.Parse(parts[1]);
		}
		StandIn.AddScene(scene, () => {
			Bootstrap();
			new GameObject("LevelManager").AddComponent<LevelManager>();
			GameObject parent = Box("mainCameraParent", new Vector3(0, 1, -8), Vector3.one, "mainCameraParent");
			parent.AddComponent<mainCamera>();
			GameObject camera = Make("Main Camera", Vector3.zero, "MainCamera", 0, parent.transform);
			camera.AddComponent<Camera>();
			camera.AddComponent<touchManager>();
			GameObject menu = Make("menu", new Vector3(0, 1, 0), "Untagged", 0, Make("HUD", new Vector3(0, 0, 4), "Untagged", 0, parent.transform).transform);
			GameObject pause = Box("menuPause", new Vector3(-.04f, -.04f, 0), new Vector3(.3f, .3f, .1f), "Untagged", 11, menu.transform);
			pause.AddComponent<Renderer>();
			pause.AddComponent<menuPause>();
			Box("menuClose", new Vector3(.5f, -.04f, 0), new Vector3(.3f, .3f, .1f), "Untagged", 11, menu.transform).AddComponent<menuPause>();
			Make("menuBottom", new Vector3(.42f, .42f, 0), "Untagged", 0, menu.transform);
			Make("menuTop", new Vector3(.42f, .42f, 0), "Untagged", 0, menu.transform);
			// The tutorial's pieces, as tutorial.doTut looks them up.
			GameObject tutorials = Make("tutorials", new Vector3(0, 0, 3), "Untagged", 0, parent.transform);
			GameObject lowerLeft = Make("tutorialLowerLeft", Vector3.zero, "Untagged", 0, tutorials.transform);
			Make("tutorialArrow", Vector3.zero, "Untagged", 0, lowerLeft.transform).AddComponent<Animation>();
			GameObject upperRight = Make("tutorialUpperRight", new Vector3(2, 1, 0), "Untagged", 0, tutorials.transform);
			foreach (string button in new[] { "buttonConfirm", "buttonCancel" }) {
				GameObject end = Box(button, new Vector3(button == "buttonConfirm" ? -.5f : .5f, 0, 0), new Vector3(.3f, .3f, .1f), "Untagged", 11, upperRight.transform);
				end.AddComponent<Renderer>();
				end.AddComponent<tutorialButton>();
			}
			GameObject tutorialGO = Make("tutorial", new Vector3(50, 1.285f, -2.5f), "tutorial", 0, tutorials.transform);
			GameObject finger = Make("tutorialFinger", Vector3.zero, "Untagged", 0, tutorialGO.transform);
			finger.AddComponent<Renderer>();
			finger.AddComponent<Animation>();
			Make("tutorialLine", Vector3.zero, "Untagged", 0, Make("tutorialLine", Vector3.zero, "Untagged", 0, tutorialGO.transform).transform).AddComponent<Renderer>();
			tutorialGO.AddComponent<tutorial>();
			Make("tutorialTextMain", Vector3.zero, "Untagged", 0, Make("tutorialText", new Vector3(50, 0, 0), "tutorialText").transform).AddComponent<GUIText>();
			GameObject achievement = Make("achievement", Vector3.zero, "achievement");
			achievement.AddComponent<achieve>();
			Make("achievementBadge", Vector3.zero, "Untagged", 0, achievement.transform).AddComponent<MeshFilter>().sharedMesh = Quad();
			Make("achievementText", Vector3.zero, "achievementText").AddComponent<GUIText>();
			Make("bulletTimeManager", Vector3.zero, "bulletTimeManager").AddComponent<bulletTime>();
			GameObject splosions = Make("SplosionManager", Vector3.zero);
			splosions.AddComponent<SplosionManager>();
			for (int i = 0; i < 10; i++) {
				GameObject splosion = Make("explosion" + i, new Vector3(0, 500, -500), "Untagged", 0, splosions.transform);
				splosion.AddComponent<MeshFilter>().sharedMesh = Quad();
				splosion.AddComponent<explosion>();
				Make("particles", Vector3.zero, "Untagged", 0, splosion.transform).AddComponent<ParticleEmitter>();
			}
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
		GameObject sphere = Box("sphere" + type, Vector3.zero, new Vector3(.5f, .5f, .5f), "playerSphere", 8);
		sphere.AddComponent<Rigidbody>();
		Make("shadowSphere", Vector3.zero, "Untagged", 0, sphere.transform).AddComponent<Renderer>();
		playerSphere script = sphere.AddComponent<playerSphere>();
		script.playerType = type;
		script.decoyBreak = StandIn.Prefab(new GameObject("decoyBreak"));
		script.homingBreak = StandIn.Prefab(new GameObject("homingBreak"));
		script.heavyBreak = StandIn.Prefab(new GameObject("heavyBreak"));
		if (type == playerSphere.PlayerType.boom) {
			GameObject zone = Box("bulletTimeZone", Vector3.zero, Vector3.one, "Untagged", 0, sphere.transform);
			zone.GetComponent<Collider>().isTrigger = true;
			zone.AddComponent<boomBulletTime>();
			script.boomBreak = StandIn.Prefab(new GameObject("boomBreak"));
			script.sphereExplosion = StandIn.Prefab(new GameObject("sphereExplosion"));
		}
		return StandIn.Prefab(sphere);
	}

	// A ball button tapped, the lift risen and a flick on the pad: the launched sphere.
	public static GameObject Launch(string button)
	{
		Tap(GameObject.Find(button));
		GameObject sphere = LevelManager.activeSphere;
		StandIn.Run(1);
		Drag(GameObject.Find("flickPad"), new Vector3(0, 100, 0));
		return sphere;
	}

	// Frames until the condition holds, for at most that many seconds.
	public static void Until(Func<bool> condition, float seconds = 10)
	{
		for (float t = 0; !condition(); t += 1 / 60f) {
			Xunit.Assert.True(t < seconds, "condition not met in " + seconds + " s");
			StandIn.Frame();
		}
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

	// A mesh of four corners, as the digit and badge quads have.
	public static Mesh Quad()
	{
		return new Mesh { uv = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1) } };
	}

	public static readonly Material IceMaterial = new Material("ice"), CubeRed = new Material("cubeRed");

	// An enemy cube with its pusher, shadow and the break prefab it leaves; call inside a build or
	// before Prefab.
	public static cubeEnemy Cube(cubeEnemy.CubeSize size, Vector3 position, cubeEnemy.CubeState state = cubeEnemy.CubeState.move)
	{
		float scale = size == cubeEnemy.CubeSize.large ? 2 : size == cubeEnemy.CubeSize.huge ? 4 : 1;
		GameObject cube = Box("cube" + size, position, new Vector3(scale, scale, scale), "enemy", 9);
		cube.AddComponent<Rigidbody>().useGravity = false;
		cube.AddComponent<Renderer>().sharedMaterial = CubeRed;
		GameObject pusher = Box("pusher", Vector3.zero, new Vector3(.2f, .2f, .2f), "Untagged", 9, cube.transform);
		pusher.AddComponent<pusher>();
		string shadow = size == cubeEnemy.CubeSize.huge ? "shadowGiant" : size == cubeEnemy.CubeSize.large ? "shadowLarge" : "shadowCube";
		Make(shadow, Vector3.zero, "Untagged", 0, cube.transform).AddComponent<Renderer>();
		if (size == cubeEnemy.CubeSize.fire) Make("particleFireCube", Vector3.zero, "Untagged", 0, cube.transform).AddComponent<ParticleEmitter>();
		cubeEnemy script = cube.AddComponent<cubeEnemy>();
		script.cubeSize = size;
		script.cubeState = state;
		script.hitPoints = size == cubeEnemy.CubeSize.huge ? 12 : size == cubeEnemy.CubeSize.large ? 6 : 2;
		script.iceMaterial = IceMaterial;
		script.cubeRed = CubeRed;
		GameObject pieces = new GameObject("cubeBreak");
		pieces.AddComponent<bigCube>();
		for (int i = 0; i < 2; i++) {
			GameObject piece = Box("piece" + i, new Vector3(i - .5f, 0, 0), new Vector3(.5f, .5f, .5f), "enemyMini", 9, pieces.transform);
			piece.AddComponent<Rigidbody>();
			piece.AddComponent<Renderer>();
			piece.AddComponent<cubeEnemyMini>().iceMaterial = IceMaterial;
		}
		script.cubeBreakSmall = StandIn.Prefab(pieces);
		return script;
	}

	// Children s1..sN showing digits on quads, as the score displays have them.
	public static void Digits(GameObject parent, int count, string tag = "Untagged")
	{
		for (int i = 1; i <= count; i++) {
			GameObject digit = Make("s" + i, Vector3.zero, tag, 0, parent.transform);
			digit.AddComponent<MeshFilter>().sharedMesh = Quad();
			digit.AddComponent<Renderer>();
		}
	}

	// The number a digit display shows: its lit digits, read from their quads' offset.
	public static int Number(Transform display, float offset)
	{
		string shown = "";
		for (Transform digit; (digit = display.Find("s" + (shown.Length + 1))) != null && digit.renderer.enabled; )
			shown = Mathf.RoundToInt(digit.GetComponent<MeshFilter>().mesh.uv[0].x / offset) + shown;
		return shown == "" ? -1 : int.Parse(shown);
	}

	public static void Icons(GameObject parent, params string[] names)
	{
		foreach (string name in names) Make(name, Vector3.zero, "Untagged", 0, parent.transform).AddComponent<Renderer>();
	}

	// What a level needs to score and end: ScoreManager with its 20 floating scores, scoreLives,
	// the HUD's button groups and the end prefabs; call inside a level's build.
	public static ScoreManager Scoring()
	{
		GameObject manager = Make("ScoreManager", Vector3.zero);
		ScoreManager scores = manager.AddComponent<ScoreManager>();
		for (int i = 0; i < 20; i++) Make("scoreFloat" + i, new Vector3(0, 450, -500), "Untagged", 0, manager.transform).AddComponent<scoreFloatParent>();
		GameObject lives = Make("scoreLives", Vector3.zero, "scoreLives");
		Digits(lives, 6);
		Icons(lives, "score", "cubes score");
		lives.AddComponent<scoreLives>();
		GameObject hud = Make("HUDButtons", Vector3.zero);
		foreach (string group in new[] { "buttonsLeft", "buttonsRight", "passButtonsLeft", "passButtonsRight", "failButtonsLeft", "failButtonsRight" })
			Make(group, Vector3.zero, "Untagged", 0, hud.transform).transform.localEulerAngles = new Vector3(0, 180, 0);
		hud.AddComponent<HUD>();
		scores.cubeEndParent = EndPrefab("cubeEndParent");
		scores.cubeEndParentEndless = EndPrefab("cubeEndParentEndless");
		GameObject theEnd = new GameObject("theEndParent");
		theEnd.AddComponent<theEndParent>();
		cubeEnemy endCube = Cube(cubeEnemy.CubeSize.small, Vector3.zero);
		endCube.name = "endCube";
		endCube.gameObject.AddComponent<theEnd>();
		endCube.transform.parent = theEnd.transform;
		scores.theEndParent = StandIn.Prefab(theEnd);
		return scores;
	}

	static GameObject EndPrefab(string name)
	{
		GameObject end = new GameObject(name);
		GameObject score = Make("scoreParent", Vector3.zero, "Untagged", 0, end.transform);
		Digits(score, 6, "digit");
		score.AddComponent<scoreParent>();
		Make("rankBar", Vector3.zero, "Untagged", 0, end.transform).AddComponent<rankBar>();
		Make("rankBarGrey", Vector3.zero, "Untagged", 0, end.transform).AddComponent<rankBarGrey>();
		end.AddComponent<cubeEndParent>();
		return StandIn.Prefab(end);
	}

	// Moves the target to where the sphere is in the next frame, and runs that frame.
	public static void Hit(GameObject sphere, GameObject target)
	{
		target.transform.position = sphere.transform.position + sphere.rigidbody.velocity * Time.deltaTime;
		StandIn.Frame();
	}

	// A level box of the level select screen (named cube1..cube10, as levelBox expects).
	public static levelBox LevelBox(int level, Vector3 position)
	{
		GameObject box = Box("cube" + level, position, Vector3.one, "Untagged", 11);
		Icons(box, "star1", "star2", "star3", "starPerfect", "locked", "play", "digit", "digit0");
		levelBox script = box.AddComponent<levelBox>();
		script.subLevel = level.ToString();
		return script;
	}

	public static levelBoxEndless EndlessBox(int mode, Vector3 position)
	{
		GameObject box = Box("endless" + mode, position, Vector3.one, "Untagged", 11);
		Icons(box, "high score", "locked", "tounlock", "numbertounlock", "the", "word2");
		GameObject score = Make("boxScore", Vector3.zero, "Untagged", 0, box.transform);
		Digits(score, 6);
		score.AddComponent<boxScore>();
		levelBoxEndless script = box.AddComponent<levelBoxEndless>();
		script.subLevel = mode.ToString();
		return script;
	}

	// A select screen: the managers, a camera with touchManager and what the build adds.
	public static void Screen(string scene, Action more)
	{
		StandIn.AddScene(scene, () => {
			Bootstrap();
			GameObject camera = Make("mainCameraLevelSelect", new Vector3(0, 0, -10), "MainCamera");
			camera.AddComponent<Camera>();
			camera.AddComponent<touchManager>();
			more();
		});
		Application.LoadLevel(scene);
		StandIn.Frame();
		StandIn.Frame();
	}
}
