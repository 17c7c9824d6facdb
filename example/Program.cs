// The start: does the part of the host (Unity's player) that loads the first scene, "Title", with
// the bootstrap object and its two manager prefabs, runs two seconds of frames and prints what the
// game's own scripts made of it. Saved progress is kept in PlayerPrefs.txt in the working directory,
// or in the file named by the environment variable PLAYERPREFS.
using System;
using System.Reflection;
using UnityEngine;

static class Program
{
	static void Main()
	{
		StandIn.Reset();
		StandIn.PrefsFile(Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt");
		StandIn.AddScene("Title", () => {
			GameObject gameManager = new GameObject("GameManager");
			gameManager.AddComponent<GameManager>();
			gameManager.AddComponent<GUIText>();
			StandIn.Prefab(gameManager);

			GameObject audioManager = new GameObject("AudioManager");
			audioManager.AddComponent<AudioManager>();
			// One child per sound that AudioManager's Awake looks up: its GameObject fields.
			foreach (FieldInfo f in typeof(AudioManager).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (f.FieldType == typeof(GameObject)) {
					GameObject sound = new GameObject(f.Name);
					sound.transform.parent = audioManager.transform;
					sound.AddComponent<AudioSource>().clip = new AudioClip(f.Name, f.Name == "titleMusic" ? 180f : 1f);
				}
			StandIn.Prefab(audioManager);

			bootstrap start = new GameObject("bootstrap").AddComponent<bootstrap>();
			start.GameManager = gameManager;
			start.AudioManagerz = audioManager;
		});
		StandIn.Load("Title");
		StandIn.Run(2f);

		GameManager game = GameManager.instance;
		AudioManager audio = AudioManager.instance;
		Console.WriteLine("scene: " + Application.loadedLevelName);
		Console.WriteLine("GameManager objects: " + StandIn.FindAll<GameManager>().Length + ", AudioManager objects: " + StandIn.FindAll<AudioManager>().Length + ", bootstrap gone: " + (GameObject.Find("bootstrap") == null));
		Console.WriteLine("audio mode: " + audio.audioSet + ", title music playing: " + audio.transform.Find("titleMusic").audio.isPlaying);
		Console.WriteLine("money: " + game.totalMoneyPoints + ", total stars: " + TotalStars(game) + ", control choice: " + game.swipeOrTilt);
	}

	static int TotalStars(GameManager game)
	{
		int total = 0;
		// A perfect level (4) counts 3, as the box screen counts.
		foreach (int stars in game.LevelStars) total += Math.Min(stars, 3);
		return total;
	}
}
