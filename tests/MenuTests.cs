using UnityEngine;
using Xunit;

public class TitleTests
{
	static GameObject Button(string name, Vector3 localPosition, GameObject parent)
	{
		GameObject button = Game.Box(name, localPosition, new Vector3(.3f, .3f, .1f), "Untagged", 11, parent.transform);
		button.AddComponent<Animation>();
		return button;
	}

	// The title screen: mainCameraTitle (the object the control buttons find as mainCameraParent)
	// with its camera, the exit prompt, the control chooser and the title buttons.
	public static void Title()
	{
		StandIn.AddScene("Title", () => {
			Game.Bootstrap();
			GameObject parent = Game.Make("mainCameraTitle", new Vector3(0, 1, -8), "mainCameraParent");
			parent.AddComponent<mainCamera>();
			GameObject camera = Game.Make("Camera", Vector3.zero, "MainCamera", 0, parent.transform);
			camera.AddComponent<Camera>();
			camera.AddComponent<touchManager>();
			GameObject hud = Game.Make("HUD", new Vector3(0, 0, 4), "Untagged", 0, parent.transform);
			GameObject exitLeft = Game.Make("exitButtonsLeft", new Vector3(50, 1.13559f, -2.5f), "exitButtonsLeft", 0, hud.transform);
			Button("buttonCancel", new Vector3(.8f, -1.5f, 0), exitLeft).AddComponent<exitNo>();
			GameObject exitRight = Game.Make("exitButtonsRight", new Vector3(50, 1.13559f, -2.5f), "exitButtonsRight", 0, hud.transform);
			Button("buttonConfirm", new Vector3(-.8f, -1.5f, 0), exitRight).AddComponent<exitYes>();
			GameObject title = Game.Make("title", Vector3.zero, "Untagged", 0, hud.transform);
			GameObject chooser = Game.Make("controls", new Vector3(0, 0, -50), "Untagged", 0, title.transform);
			Button("controlTilt", new Vector3(-.6f, -1.2f, 0), chooser).AddComponent<controlTilt>();
			Button("controlSwipe", new Vector3(0, -1.2f, 0), chooser).AddComponent<controlSwipe>();
			Button("controlInvert", new Vector3(.6f, -1.2f, 0), chooser).AddComponent<controlInvert>();
			chooser.AddComponent<controlSelect>();
			Game.Make("titleButtonsLeft", Vector3.zero, "Untagged", 0, title.transform).transform.eulerAngles = new Vector3(0, 0, 355);
			Game.Make("titleButtonsRight", Vector3.zero, "Untagged", 0, title.transform).transform.eulerAngles = new Vector3(0, 0, 355);
			Button("playButton", Vector3.zero, Game.Make("titlePlay", new Vector3(0, 0, -2.5f), "Untagged", 0, title.transform)).AddComponent<playButton>();
			Game.Make("controlText", new Vector3(50, 0, 0), "controlText");
			GameObject sound = Game.Make("sound", new Vector3(-2, -1.5f, 0), "Untagged", 0, hud.transform);
			Game.Icons(sound, "titleSoundOn", "titleMusicOn");
			Button("buttonSoundTitle", Vector3.zero, sound).AddComponent<buttonSoundTitle>();
			Button("buttonInfo", new Vector3(2, -1.5f, 0), hud).AddComponent<buttonInfo>();
			GameObject cheat = Button("cheatSwitch", new Vector3(0, 1.5f, 0), hud);
			Game.Icons(cheat, "title dot", "title s2", "title v");
			cheat.AddComponent<cheatSwitch>().iceMaterial = Game.IceMaterial;
			Button("buttonDeleteAll", new Vector3(2, 1.5f, 0), hud).AddComponent<buttonDeleteAll>();
		});
		StandIn.Load("Title");
		StandIn.Frame();
	}

	static Transform Find(string path) { return GameObject.Find("/mainCameraTitle/HUD/" + path).transform; }
	static void Tap(string path) { Game.Tap(Find(path).gameObject); }

	[Fact]
	public void TheFirstRunAsksForTheControlsAndTheChoiceIsSaved()
	{
		Game.Reset();
		Title();
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(Vector3.zero, GameObject.Find("controlText").transform.position);
		Assert.Equal(new Vector3(0, 1.2f, -2.5f), Find("title/controls").localPosition);
		Assert.Equal(180f, Find("title/titleButtonsLeft").eulerAngles.y, 2);
		Assert.Equal(-52.5f, Find("title/titlePlay").localPosition.z);
		StandIn.Run(2);
		Assert.Equal(0f, Time.timeScale);

		Tap("title/controls/controlInvert");
		Assert.Equal(2, GameManager.instance.swipeOrTilt);
		Assert.Equal(2, PlayerPrefs.GetInt("swipeOrTilt"));
		Assert.Equal(1.6f, Time.timeScale);
		Assert.Equal(-50f, Find("title/controls").localPosition.z);
		Assert.Equal(0f, Find("title/titleButtonsRight").eulerAngles.y, 2);
		Assert.Equal(-2.5f, Find("title/titlePlay").localPosition.z);
		Assert.True(Game.Sound("buttonSound").isPlaying);

		// The next start does not ask again.
		Title();
		Assert.Equal(1.6f, Time.timeScale);
		Assert.Equal(-50f, Find("title/controls").localPosition.z);

		PlayerPrefs.DeleteKey("swipeOrTilt");
		Title();
		Tap("title/controls/controlTilt");
		Assert.Equal(0, PlayerPrefs.GetInt("swipeOrTilt"));
		PlayerPrefs.DeleteKey("swipeOrTilt");
		Title();
		Tap("title/controls/controlSwipe");
		Assert.Equal(1, PlayerPrefs.GetInt("swipeOrTilt"));
	}

	[Fact]
	public void TheSoundButtonsCycleMusicEffectsAndSilence()
	{
		Game.Reset();
		Title();
		Transform icons = Find("sound");
		AudioManager audio = AudioManager.instance;
		Assert.True(icons.Find("titleMusicOn").renderer.enabled);
		Assert.True(Game.Sound("titleMusic").isPlaying);

		Tap("sound/buttonSoundTitle");
		Assert.Equal(2, audio.audioSet);
		Assert.False(Game.Sound("titleMusic").isPlaying);
		Assert.Equal(1f, AudioListener.volume);
		Assert.True(icons.Find("titleSoundOn").renderer.enabled && !icons.Find("titleMusicOn").renderer.enabled);
		Tap("sound/buttonSoundTitle");
		Assert.Equal(0, audio.audioSet);
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(icons.Find("titleSoundOn").renderer.enabled || icons.Find("titleMusicOn").renderer.enabled);
		Tap("sound/buttonSoundTitle");
		Assert.Equal(1, audio.audioSet);
		Assert.Equal(1f, AudioListener.volume);
		Assert.True(Game.Sound("titleMusic").isPlaying);
		Tap("sound/buttonSoundTitle");

		// The next AudioManager restores the saved mode.
		Object.Destroy(audio.gameObject);
		StandIn.Frame();
		Title();
		Assert.Equal(2, AudioManager.instance.audioSet);
		Assert.False(Game.Sound("titleMusic").isPlaying);
		Assert.True(Find("sound/titleSoundOn").renderer.enabled);

		// The pause menu's buttons: buttonSound cycles the same modes, audioButton turns sound off and on.
		Game.Level("Level1_2", () => {
			GameObject menu = GameObject.Find("mainCameraParent").transform.Find("HUD/menu").gameObject;
			GameObject modes = Game.Make("modes", new Vector3(-1, -.5f, 0), "Untagged", 0, menu.transform);
			Game.Icons(modes, "menuSoundOn", "menuMusicOn");
			Game.Box("buttonSound", Vector3.zero, new Vector3(.3f, .3f, .1f), "Untagged", 11, modes.transform).AddComponent<buttonSound>();
			GameObject toggle = Game.Make("toggle", new Vector3(1, -.5f, 0), "Untagged", 0, menu.transform);
			Game.Icons(toggle, "menuSoundOn");
			Game.Box("audioButton", Vector3.zero, new Vector3(.3f, .3f, .1f), "Untagged", 11, toggle.transform).AddComponent<audioButton>();
		});
		Transform menuIcons = GameObject.Find("/mainCameraParent/HUD/menu/modes").transform;
		Assert.True(menuIcons.Find("menuSoundOn").renderer.enabled);
		Game.Tap(menuIcons.Find("buttonSound").gameObject);
		Assert.Equal(0, AudioManager.instance.audioSet);
		Assert.False(menuIcons.Find("menuSoundOn").renderer.enabled || menuIcons.Find("menuMusicOn").renderer.enabled);
		Game.Tap(menuIcons.Find("buttonSound").gameObject);
		Assert.Equal(1, AudioManager.instance.audioSet);
		Assert.True(menuIcons.Find("menuMusicOn").renderer.enabled);

		Transform toggleIcon = GameObject.Find("/mainCameraParent/HUD/menu/toggle/menuSoundOn").transform;
		Assert.True(toggleIcon.renderer.enabled);
		Game.Tap(toggleIcon.parent.Find("audioButton").gameObject);
		Assert.False(AudioManager.instance.audioOn);
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(toggleIcon.renderer.enabled);
		Game.Tap(toggleIcon.parent.Find("audioButton").gameObject);
		Assert.True(AudioManager.instance.audioOn);
		Assert.Equal(1f, AudioListener.volume);
		Assert.True(toggleIcon.renderer.enabled);
	}

	[Fact]
	public void TheBackKeyOnTheTitleAsksBeforeItQuits()
	{
		Game.Reset();
		Title();
		GameObject exitLeft = GameObject.FindGameObjectWithTag("exitButtonsLeft");
		StandIn.KeyUp(KeyCode.Escape);
		StandIn.Frame();
		Assert.Equal("EXIT?", GameManager.instance.guiText.text);
		Assert.Equal(Camera.main.ViewportToWorldPoint(new Vector3(0, 0, .5f)).x, exitLeft.transform.localPosition.x, 3);
		Assert.True(GameObject.FindGameObjectWithTag("exitButtonsRight").transform.localPosition.x < 50);
		StandIn.KeyUp(KeyCode.Escape);
		StandIn.Frame();
		Assert.Equal("", GameManager.instance.guiText.text);
		Assert.Equal(50f, exitLeft.transform.localPosition.x);
		Assert.True(Game.Sound("buttonCancelSound").isPlaying);

		StandIn.KeyUp(KeyCode.Escape);
		StandIn.Frame();
		Tap("exitButtonsLeft/buttonCancel");
		Assert.Equal("", GameManager.instance.guiText.text);
		Assert.False(mainCamera.isExitOn);
		StandIn.KeyUp(KeyCode.Escape);
		StandIn.Frame();
		Assert.False(StandIn.QuitCalled);
		Tap("exitButtonsRight/buttonConfirm");
		Assert.True(StandIn.QuitCalled);
	}

	[Fact]
	public void FiveTapsOnTheCheatOpenEveryLevel()
	{
		Game.Reset();
		Title();
		for (int i = 0; i < 4; i++) Tap("cheatSwitch");
		Assert.Equal(0, GameManager.instance.levelStarsMin);
		Assert.NotSame(Game.IceMaterial, Find("cheatSwitch/title v").renderer.sharedMaterial);
		Tap("cheatSwitch");
		Assert.Equal(-1, GameManager.instance.levelStarsMin);
		Assert.Same(Game.IceMaterial, Find("cheatSwitch/title dot").renderer.sharedMaterial);
		Assert.Same(Game.IceMaterial, Find("cheatSwitch/title s2").renderer.sharedMaterial);
		Assert.Same(Game.IceMaterial, Find("cheatSwitch/title v").renderer.sharedMaterial);
		Assert.True(Game.Sound("achievementSound").isPlaying);

		GameManager.instance.boxSelected = 2;
		Game.Screen("LevelSelect", () => Game.LevelBox(5, Vector3.zero));
		Assert.False(GameObject.Find("cube5").transform.Find("locked").renderer.enabled);
		Game.Tap(GameObject.Find("cube5"));
		StandIn.Frame();
		Assert.Equal("Level2_5", Application.loadedLevelName);
	}

	[Fact]
	public void DeleteAllWipesTheSavedProgress()
	{
		Game.Reset();
		Title();
		GameManager game = GameManager.instance;
		game.LevelStars[3] = 2; game.PlayerScores[3] = 300; game.Achievements[5] = 1; game.KillCounts[1] = 40;
		game.totalMoneyPoints = 5000; game.sphereBoomCount = 3; game.sphereNormalLevel = 2; game.swipeOrTilt = 0;
		game.SaveGame();
		Tap("buttonDeleteAll");
		Assert.False(PlayerPrefs.HasKey("saveGame") || PlayerPrefs.HasKey("swipeOrTilt"));
		Assert.Equal(new[] { 0, 0, 0, 0, 0 }, new[] { game.LevelStars[3], game.PlayerScores[3], game.Achievements[5], game.KillCounts[1], game.totalMoneyPoints });
		Assert.Equal(new[] { 1, -1, -1, -1, -1, -1 }, new[] { game.sphereNormalLevel, game.sphereBoomCount, game.sphereHeavyCount, game.sphereHomingCount, game.sphereIceCount, game.sphereDecoyCount });
		Assert.Equal(1, game.swipeOrTilt);
		Assert.True(Game.Sound("buttonSound").isPlaying);
		Assert.Equal("play", Find("buttonDeleteAll").animation.playing == null ? null : "play");
	}

	[Fact]
	public void TheButtonsLeadFromScreenToScreen()
	{
		Game.Reset();
		PlayerPrefs.SetInt("swipeOrTilt", 1);
		Title();
		Tap("title/titlePlay/playButton");
		Assert.Equal("BoxSelect", Application.loadedLevelName);
		Assert.True(Game.Sound("buttonSound").isPlaying);

		Title();
		Tap("buttonInfo");
		Assert.Equal("Credits", Application.loadedLevelName);

		GameManager.instance.totalMoneyPoints = 999;
		Game.Screen("Credits", () => Game.Box("buttonBackBox", new Vector3(0, 0, -5), Vector3.one, "Untagged", 11).AddComponent<buttonBackBox>().gameObject.AddComponent<Animation>());
		Game.Sound("buttonSound").Stop();
		Game.Tap(GameObject.Find("buttonBackBox"));
		Assert.Equal("Title", Application.loadedLevelName);
		Assert.Equal(0, GameManager.instance.totalMoneyPoints);
		Assert.True(Game.Sound("buttonSound").isPlaying);

		GameManager.instance.totalMoneyPoints = 999;
		Game.Screen("LevelSelect", () => Game.Box("buttonBack", new Vector3(0, 0, -5), Vector3.one, "Untagged", 11).AddComponent<buttonBack>().gameObject.AddComponent<Animation>());
		Game.Tap(GameObject.Find("buttonBack"));
		Assert.Equal("BoxSelect", Application.loadedLevelName);
		Assert.Equal(0, GameManager.instance.totalMoneyPoints);
	}
}
