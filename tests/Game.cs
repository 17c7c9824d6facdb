// What the tests share: a clean world, the two manager prefabs that bootstrap instantiates (as the
// first scene holds them), and taps read by touchManager.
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
}
