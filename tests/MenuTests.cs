/*
 * xUnit tests drive the menu screens (title, box select, level select with its shop) and a few
 * smaller screen pieces, and check the results in GameManager, AudioManager, PlayerPrefs, the
 * loaded scene name, object positions and which sounds play. Each test begins with Game.Reset. It
 * then either builds the title scene through Title() or loads the managers with Game.Managers
 * before building a screen from a lambda passed to Game.Screen. Input reaches the scene through
 * Game.Tap, Game.Drag and the StandIn key, mouse and touch calls, and time moves on with
 * StandIn.Frame or StandIn.Run. Values written straight into GameManager's arrays before a screen
 * is built decide what that screen shows.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Tests for the title screen: the first-run control chooser, the sound buttons, the exit prompt,
/// the cheat switch, deleting saved progress, and the buttons that lead to other screens.
/// </summary>
public class TitleTests
{
	/// <summary>
	/// Builds a small box on layer 11 under the given parent and gives it an Animation, so that
	/// scripts added to it have an Animation component to use.
	/// </summary>
	static GameObject Button(string name, Vector3 localPosition, GameObject parent)
	{
		GameObject button = Game.Box(name, localPosition, new Vector3(.3f, .3f, .1f), "Untagged", 11, parent.transform);
		button.AddComponent<Animation>();
		return button;
	}

	// The title screen: mainCameraTitle (the object the control buttons find as mainCameraParent)
	// with its camera, the exit prompt, the control chooser and the title buttons.
	static void Title()
	{
		// Registers the builder for the "Title" scene; the hierarchy it builds must match the
		// paths that Find and the assertions use, all of them under /mainCameraTitle/HUD.
		StandIn.AddScene("Title", () => {
			Game.Bootstrap();
			// The object is named mainCameraTitle but tagged mainCameraParent, which is the tag
			// the control buttons search for.
			GameObject parent = Game.Make("mainCameraTitle", new Vector3(0, 1, -8), "mainCameraParent");
			parent.AddComponent<mainCamera>();
			GameObject camera = Game.Make("Camera", Vector3.zero, "MainCamera", 0, parent.transform);
			camera.AddComponent<Camera>();
			camera.AddComponent<touchManager>();
			GameObject hud = Game.Make("HUD", new Vector3(0, 0, 4), "Untagged", 0, parent.transform);
			// Both exit button groups start at x 50; the back-key test checks that the prompt
			// moves them in from there and that closing it puts them back at 50.
			GameObject exitLeft = Game.Make("exitButtonsLeft", new Vector3(50, 1.13559f, -2.5f), "exitButtonsLeft", 0, hud.transform);
			Button("buttonCancel", new Vector3(.8f, -1.5f, 0), exitLeft).AddComponent<exitNo>();
			GameObject exitRight = Game.Make("exitButtonsRight", new Vector3(50, 1.13559f, -2.5f), "exitButtonsRight", 0, hud.transform);
			Button("buttonConfirm", new Vector3(-.8f, -1.5f, 0), exitRight).AddComponent<exitYes>();
			GameObject title = Game.Make("title", Vector3.zero, "Untagged", 0, hud.transform);
			// The chooser starts at local z -50; on a first run the test expects it at (0, 1.2,
			// -2.5), and after a choice back at z -50.
			GameObject chooser = Game.Make("controls", new Vector3(0, 0, -50), "Untagged", 0, title.transform);
			Button("controlTilt", new Vector3(-.6f, -1.2f, 0), chooser).AddComponent<controlTilt>();
			Button("controlSwipe", new Vector3(0, -1.2f, 0), chooser).AddComponent<controlSwipe>();
			Button("controlInvert", new Vector3(.6f, -1.2f, 0), chooser).AddComponent<controlInvert>();
			chooser.AddComponent<controlSelect>();
			// Both title button groups start turned 355 degrees about z; the first-run test reads
			// their y angle (180 while the chooser shows, 0 after a choice).
			Game.Make("titleButtonsLeft", Vector3.zero, "Untagged", 0, title.transform).transform.eulerAngles = new Vector3(0, 0, 355);
			Game.Make("titleButtonsRight", Vector3.zero, "Untagged", 0, title.transform).transform.eulerAngles = new Vector3(0, 0, 355);
			// titlePlay sits at z -2.5; during the chooser the test expects -52.5, which is the
			// same spot moved 50 units back.
			Button("playButton", Vector3.zero, Game.Make("titlePlay", new Vector3(0, 0, -2.5f), "Untagged", 0, title.transform)).AddComponent<playButton>();
			// controlText is a root object at x 50; a first run must bring it to the origin.
			Game.Make("controlText", new Vector3(50, 0, 0), "controlText");
			GameObject sound = Game.Make("sound", new Vector3(-2, -1.5f, 0), "Untagged", 0, hud.transform);
			Game.Icons(sound, "titleSoundOn", "titleMusicOn");
			Button("buttonSoundTitle", Vector3.zero, sound).AddComponent<buttonSoundTitle>();
			Button("buttonInfo", new Vector3(2, -1.5f, 0), hud).AddComponent<buttonInfo>();
			// The three icon names are the children whose sharedMaterial the cheat test expects to
			// become Game.IceMaterial after the fifth tap.
			GameObject cheat = Button("cheatSwitch", new Vector3(0, 1.5f, 0), hud);
			Game.Icons(cheat, "title dot", "title s2", "title v");
			cheat.AddComponent<cheatSwitch>().iceMaterial = Game.IceMaterial;
			Button("buttonDeleteAll", new Vector3(2, 1.5f, 0), hud).AddComponent<buttonDeleteAll>();
		});
		// Load runs the builder registered above, and tests call Title() again to start the title
		// over, for example to check that a saved choice is not asked for again.
		StandIn.Load("Title");
		StandIn.Frame();
	}

	/// <summary>
	/// Paths are relative to the title HUD, so "title/controls" resolves to
	/// /mainCameraTitle/HUD/title/controls.
	/// </summary>
	static Transform Find(string path) { return GameObject.Find("/mainCameraTitle/HUD/" + path).transform; }
	static void Tap(string path) { Game.Tap(Find(path).gameObject); }

	[Fact]
	public void TheFirstRunAsksForTheControlsAndTheChoiceIsSaved()
	{
		// With no saved swipeOrTilt key, the title pauses time (timeScale 0) and shows the
		// chooser, and it stays paused even after two seconds.
		Game.Reset();
		Title();
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(Vector3.zero, GameObject.Find("controlText").transform.position);
		Assert.Equal(new Vector3(0, 1.2f, -2.5f), Find("title/controls").localPosition);
		Assert.Equal(180f, Find("title/titleButtonsLeft").eulerAngles.y, 2);
		Assert.Equal(-52.5f, Find("title/titlePlay").localPosition.z);
		StandIn.Run(2);
		Assert.Equal(0f, Time.timeScale);

		// The three buttons store 0 for controlTilt, 1 for controlSwipe and 2 for controlInvert,
		// both in GameManager.swipeOrTilt and under the PlayerPrefs key "swipeOrTilt".
		Tap("title/controls/controlInvert");
		Assert.Equal(2, GameManager.instance.swipeOrTilt);
		Assert.Equal(2, PlayerPrefs.GetInt("swipeOrTilt"));
		// Making a choice resumes time at 1.6 (not 1), sends the chooser back to z -50 and
		// restores the title buttons and the play button.
		Assert.Equal(1.6f, Time.timeScale);
		Assert.Equal(-50f, Find("title/controls").localPosition.z);
		Assert.Equal(0f, Find("title/titleButtonsRight").eulerAngles.y, 2);
		Assert.Equal(-2.5f, Find("title/titlePlay").localPosition.z);
		Assert.True(Game.Sound("buttonSound").isPlaying);

		// The next start does not ask again.
		Title();
		// The key saved above is enough to skip the chooser on the next start; deleting it before
		// each following Title() call brings the chooser back so the other two buttons can be
		// tested.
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

	/// <summary>
	/// buttonSoundTitle cycles AudioManager.audioSet from 1 to 2 to 0 and back to 1. In mode 1
	/// music plays and titleMusicOn shows; in mode 2 the music stops at volume 1 and only
	/// titleSoundOn shows; in mode 0 the listener volume is 0 and no icon shows.
	/// </summary>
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
		// The fourth tap leaves mode 2, which the fresh AudioManager below must restore.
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
		// The menu starts in mode 2 (carried over from the title), so one tap gives 0 and a second
		// gives 1.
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
		// The first Escape opens the prompt: the GUI text reads "EXIT?", the left group moves to
		// the world x of the camera's left viewport edge, and the right group comes in from 50.
		StandIn.KeyUp(KeyCode.Escape);
		StandIn.Frame();
		Assert.Equal("EXIT?", GameManager.instance.guiText.text);
		Assert.Equal(Camera.main.ViewportToWorldPoint(new Vector3(0, 0, .5f)).x, exitLeft.transform.localPosition.x, 3);
		Assert.True(GameObject.FindGameObjectWithTag("exitButtonsRight").transform.localPosition.x < 50);
		StandIn.KeyUp(KeyCode.Escape);
		StandIn.Frame();
		// A second Escape closes the prompt without quitting: the text is cleared, the left group
		// returns to 50 and the cancel sound plays.
		Assert.Equal("", GameManager.instance.guiText.text);
		Assert.Equal(50f, exitLeft.transform.localPosition.x);
		Assert.True(Game.Sound("buttonCancelSound").isPlaying);

		StandIn.KeyUp(KeyCode.Escape);
		StandIn.Frame();
		// The cancel button closes the prompt too, clearing mainCamera.isExitOn.
		Tap("exitButtonsLeft/buttonCancel");
		Assert.Equal("", GameManager.instance.guiText.text);
		Assert.False(mainCamera.isExitOn);
		StandIn.KeyUp(KeyCode.Escape);
		StandIn.Frame();
		// Escape alone opens the prompt again but never quits; only the confirm button sets
		// QuitCalled.
		Assert.False(StandIn.QuitCalled);
		Tap("exitButtonsRight/buttonConfirm");
		Assert.True(StandIn.QuitCalled);
	}

	[Fact]
	public void FiveTapsOnTheCheatOpenEveryLevel()
	{
		Game.Reset();
		Title();
		// Four taps change nothing visible: levelStarsMin is still 0 and the icons are not yet
		// ice.
		for (int i = 0; i < 4; i++) Tap("cheatSwitch");
		Assert.Equal(0, GameManager.instance.levelStarsMin);
		Assert.NotSame(Game.IceMaterial, Find("cheatSwitch/title v").renderer.sharedMaterial);
		Tap("cheatSwitch");
		// The fifth tap sets levelStarsMin to -1, turns all three icons to the ice material and
		// plays the achievement sound.
		Assert.Equal(-1, GameManager.instance.levelStarsMin);
		Assert.Same(Game.IceMaterial, Find("cheatSwitch/title dot").renderer.sharedMaterial);
		Assert.Same(Game.IceMaterial, Find("cheatSwitch/title s2").renderer.sharedMaterial);
		Assert.Same(Game.IceMaterial, Find("cheatSwitch/title v").renderer.sharedMaterial);
		Assert.True(Game.Sound("achievementSound").isPlaying);

		// With levelStarsMin at -1, level 5 of box 2 has no locked icon even though no earlier
		// level has stars, and tapping it loads "Level2_5" (box and level in the scene name).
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
		// Progress is spread over several arrays and fields and saved, so the test can check that
		// deleting removes both the saved game and the controls choice.
		game.LevelStars[3] = 2; game.PlayerScores[3] = 300; game.Achievements[5] = 1; game.KillCounts[1] = 40;
		game.totalMoneyPoints = 5000; game.sphereBoomCount = 3; game.sphereNormalLevel = 2; game.swipeOrTilt = 0;
		game.SaveGame();
		Tap("buttonDeleteAll");
		Assert.False(PlayerPrefs.HasKey("saveGame") || PlayerPrefs.HasKey("swipeOrTilt"));
		Assert.Equal(new[] { 0, 0, 0, 0, 0 }, new[] { game.LevelStars[3], game.PlayerScores[3], game.Achievements[5], game.KillCounts[1], game.totalMoneyPoints });
		// After deleting, the normal sphere is back to level 1 and every other sphere count is -1;
		// the Heavy, Homing, Ice and Decoy counts were never set here, so they must also be -1.
		Assert.Equal(new[] { 1, -1, -1, -1, -1, -1 }, new[] { game.sphereNormalLevel, game.sphereBoomCount, game.sphereHeavyCount, game.sphereHomingCount, game.sphereIceCount, game.sphereDecoyCount });
		// swipeOrTilt goes back to 1 (swipe) even though its PlayerPrefs key is gone.
		Assert.Equal(1, game.swipeOrTilt);
		Assert.True(Game.Sound("buttonSound").isPlaying);
		// Passes only while the button's Animation reports something playing.
		Assert.Equal("play", Find("buttonDeleteAll").animation.playing == null ? null : "play");
	}

	[Fact]
	public void TheButtonsLeadFromScreenToScreen()
	{
		Game.Reset();
		// Saving a controls choice first keeps the chooser closed, so the play button can be
		// tapped and time is not paused.
		PlayerPrefs.SetInt("swipeOrTilt", 1);
		Title();
		Tap("title/titlePlay/playButton");
		Assert.Equal("BoxSelect", Application.loadedLevelName);
		Assert.True(Game.Sound("buttonSound").isPlaying);

		// A touch taps as the mouse does.
		Title();
		// A touch that begins and ends over buttonInfo, with a frame after each phase, has to
		// count as a tap just as Game.Tap does.
		Vector3 info = Game.ScreenPoint(Find("buttonInfo").gameObject);
		StandIn.Touch(info, TouchPhase.Began);
		StandIn.Frame();
		StandIn.Touch(info, TouchPhase.Ended);
		StandIn.Frame();
		Assert.Equal("Credits", Application.loadedLevelName);

		// The 999 is set only in memory; going back to the title (from Credits) or to BoxSelect
		// (from LevelSelect) must leave totalMoneyPoints at 0.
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

/// <summary>
/// Tests for the box select screen: the per-box totals, tapping a box to open its levels, sliding
/// between boxes, and the achievements view.
/// </summary>
public class BoxSelectTests
{
	/// <summary>
	/// These materials are static and shared by every test in this class, so colour changes made by
	/// the slider stay on them after a test ends.
	/// </summary>
	public static readonly Material Floor = new Material("floor"), Wall = new Material("wall"), CubeMain = new Material("cubeMain");

	/// <summary>
	/// Adds a digit counter under the given parent; Game.Digits is given the number of digits the
	/// counter script is expected to fill.
	/// </summary>
	static GameObject Counter(string name, GameObject parent, int digits, System.Type script)
	{
		GameObject counter = Game.Make(name, Vector3.zero, "Untagged", 0, parent.transform);
		Game.Digits(counter, digits);
		counter.AddComponent(script);
		return counter;
	}

	/// <summary>
	/// Boxes sit 8.1 units apart on the slider: cubeEndless at -8.1, cubeBox1 at 0, cubeBox2 at
	/// 8.1, cubeBox3 at 16.2 and cubeInsane at 24.3.
	/// </summary>
	static box Box(string name, int boxNum, float x, GameObject slider)
	{
		GameObject cube = Game.Box(name, new Vector3(x, 0, 0), new Vector3(2, 2, 2), "Untagged", 11, slider.transform);
		Counter("boxScore", cube, 6, typeof(boxScore));
		// Only numbered boxes (boxNum above 0) get gold and perfect counters; the endless box,
		// with boxNum -1, shows just its score.
		if (boxNum > 0) {
			Counter("goldCount", cube, 2, typeof(twoDigitCount));
			Counter("perfectCount", cube, 2, typeof(twoDigitCount));
		}
		box script = cube.AddComponent<box>();
		script.boxNum = boxNum;
		return script;
	}

	// The box select screen: the boxes on boxSlider, the background and the achievements view.
	static void BoxSelect()
	{
		Game.Screen("BoxSelect", () => {
			GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");
			camera.name = "mainCameraBoxSelect";
			camera.AddComponent<mainCamera>();
			GameObject slider = Game.Make("boxSlider", Vector3.zero);
			Game.Make("floorCube", Vector3.zero, "Untagged", 0, slider.transform).AddComponent<Renderer>().sharedMaterial = Floor;
			Game.Make("wallCube", Vector3.zero, "Untagged", 0, slider.transform).AddComponent<Renderer>().sharedMaterial = Wall;
			Box("cubeEndless", -1, -8.1f, slider);
			for (int i = 1; i <= 3; i++) Box("cubeBox" + i, i, 8.1f * (i - 1), slider);
			// cubeInsane is always built, but the first test expects it to be gone when level 30
			// has no star.
			Box("cubeInsane", 4, 24.3f, slider);
			slider.AddComponent<boxSlider>();
			Game.Box("background", new Vector3(0, 0, 10), new Vector3(100, 100, .1f), "Untagged", 11).AddComponent<backgroundSlider>();

			GameObject hud = Game.Make("HUD", new Vector3(0, 0, 4), "Untagged", 0, camera.transform);
			Game.Box("achieveButton", new Vector3(-3, -2, 0), new Vector3(.3f, .3f, .1f), "Untagged", 11, hud.transform).AddComponent<achieveButton>().gameObject.AddComponent<Animation>();
			Game.Box("achieveBack", new Vector3(-100, .067f, -.1f), new Vector3(.3f, .3f, .1f), "achieveBack", 11, hud.transform).AddComponent<achieveBack>();
			GameObject list = Game.Make("achievements", new Vector3(100, 1.435f, -2.5f), "achievements", 0, hud.transform);
			string[] flags = { "isBoomer", "isFirst", "isSurvivor" };
			for (int i = 0; i < flags.Length; i++) {
				GameObject tile = Game.Box("tile" + i, new Vector3(-.5f + .5f * i, -1, 0), new Vector3(.2f, .2f, .1f), "Untagged", 11, list.transform);
				tile.AddComponent<MeshFilter>().sharedMesh = Game.Quad();
				tile.AddComponent<Renderer>();
				achievements script = tile.AddComponent<achievements>();
				// Sets the public bool field named in flags on each tile by reflection, so tile0
				// is isBoomer, tile1 isFirst and tile2 isSurvivor.
				typeof(achievements).GetField(flags[i]).SetValue(script, true);
				script.cubeMain = CubeMain;
			}
			Game.Make("achievementText1", new Vector3(2, .35f, 0), "achievementText1").AddComponent<GUIText>();
			Game.Make("achievementText2", new Vector3(2, .305f, 0), "achievementText2").AddComponent<GUIText>();
		});
	}

	/// <summary>
	/// Reads the number shown by a box's digit counter; Count does the same for a named counter.
	/// </summary>
	static float BoxScore(string box) { return Game.Number(GameObject.Find(box).transform.Find("boxScore"), 0.051757812f); }
	static float Count(string box, string counter) { return Game.Number(GameObject.Find(box).transform.Find(counter), 0.051757812f); }

	[Fact]
	public void TheBoxesShowTheirTotalsAndATapOpensTheirLevels()
	{
		Game.Reset();
		Game.Managers("Title");
		GameManager game = GameManager.instance;
		// Box 2 covers LevelStars and PlayerScores indices 11 to 20, so the score is 1200 + 34 =
		// 1234. The gold count of 8 fits the stars 2, 4 and 3 only if the 4 (a perfect) counts as
		// 3 gold, and the one 4 gives a perfect count of 1.
		game.LevelStars[11] = 2; game.LevelStars[12] = 4; game.LevelStars[20] = 3;
		game.PlayerScores[11] = 1200; game.PlayerScores[20] = 34;
		game.KillCounts[1] = 150; game.KillCounts[3] = 320; game.KillCounts[2] = 90;
		BoxSelect();
		Assert.Equal(1234, BoxScore("cubeBox2"));
		Assert.Equal(8, Count("cubeBox2", "goldCount"));
		Assert.Equal(1, Count("cubeBox2", "perfectCount"));
		Assert.Equal(0, Count("cubeBox1", "goldCount"));
		// The endless box shows 320, the largest of the kill counts set above (KillCounts[3]).
		Assert.Equal(320, BoxScore("cubeEndless"));
		Assert.Null(GameObject.Find("cubeInsane"));

		// A press and release within 20 px is a tap.
		Vector3 at = Game.ScreenPoint(GameObject.Find("cubeBox1"));
		StandIn.Mouse(at, true); StandIn.Frame();
		StandIn.Mouse(at + new Vector3(30, 0, 0), false); StandIn.Frame();
		Assert.Equal("BoxSelect", Application.loadedLevelName);
		Game.Tap(GameObject.Find("cubeBox1"));
		StandIn.Frame();
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		// Tapping a box stores its boxNum in boxSelected, and the next visit to this screen starts
		// with that box at the origin: box 1 needs slider x 0, and endless (at -8.1) needs slider
		// x 8.1.
		Assert.Equal(1, game.boxSelected);
		BoxSelect();
		Assert.Equal(0f, GameObject.Find("boxSlider").transform.position.x);
		Game.Tap(GameObject.Find("cubeEndless"));
		StandIn.Frame();
		Assert.Equal("LevelSelectEndless", Application.loadedLevelName);
		Assert.Equal(-1, game.boxSelected);
		BoxSelect();
		Assert.Equal(8.1f, GameObject.Find("boxSlider").transform.position.x, 3);
	}

	[Fact]
	public void ADragSlidesOneBoxWithinTheLimitsAndBlendsTheColours()
	{
		Game.Reset();
		Game.Managers("Title");
		BoxSelect();
		Transform slider = GameObject.Find("boxSlider").transform;
		GameObject background = GameObject.Find("background");
		// Each drag moves the slider by exactly one box, 8.1 units, however far the pointer goes;
		// after a quarter of a second it is still in motion between -1 and -8.
		Game.Drag(GameObject.Find("cubeBox1"), new Vector3(-100, 0, 0));
		StandIn.Run(0.25f);
		Assert.InRange(slider.position.x, -8f, -1f);
		StandIn.Run(0.5f);
		Assert.Equal(-8.1f, slider.position.x, 3);
		// Floor and wall colours follow the box now in front; the expected red values are checked
		// to within 0.04.
		Assert.Equal(0.157f, Floor.color.r, 0.04f);
		Game.Drag(background, new Vector3(-100, 0, 0));
		StandIn.Run(1);
		Game.Drag(background, new Vector3(-100, 0, 0));
		StandIn.Run(1);
		// Two more drags, each given a second, bring the slider to -16.2, which centres cubeBox3.
		Assert.Equal(-16.2f, slider.position.x, 3);
		Assert.Equal(0.78431f, Floor.color.r, 0.04f);

		// A +300 drag still moves just one box, from -16.2 to -8.1.
		Game.Drag(background, new Vector3(300, 0, 0));
		StandIn.Run(1);
		Assert.Equal(-8.1f, slider.position.x, 3);
		// Three +100 drags go from -8.1 to 0 and then 8.1; the third is held there because the
		// endless box at -8.1 is the last box on that side.
		for (int i = 0; i < 3; i++) { Game.Drag(background, new Vector3(100, 0, 0)); StandIn.Run(1); }
		Assert.Equal(8.1f, slider.position.x, 3);
		Assert.Equal(0.7451f, Floor.color.r, 0.04f);
		Assert.Equal(0.55f, Wall.color.r, 0.04f);

		// With a star on level 30 the insane box is there and can be reached.
		GameManager.instance.LevelStars[30] = 1;
		// The screen is rebuilt so that the box list is read again with LevelStars[30] set; the
		// slider and background have to be found again after the rebuild.
		BoxSelect();
		slider = GameObject.Find("boxSlider").transform;
		background = GameObject.Find("background");
		Assert.NotNull(GameObject.Find("cubeInsane"));
		for (int i = 0; i < 4; i++) { Game.Drag(background, new Vector3(-100, 0, 0)); StandIn.Run(1); }
		// -24.3 is cubeInsane's x with the sign flipped, so the slider ends with the insane box at
		// the origin.
		Assert.Equal(-24.3f, slider.position.x, 3);
	}

	[Fact]
	public void TheAchievementsViewShowsEachBadgeAndItsDescription()
	{
		Game.Reset();
		Game.Managers("Title");
		// Achievements[11] set to 1 unlocks the isFirst badge, so tile1 alone gets the CubeMain
		// material; tile0 and tile2 stay locked and have different mesh UVs.
		GameManager.instance.Achievements[11] = 1;
		BoxSelect();
		Transform hud = GameObject.Find("/mainCameraBoxSelect/HUD").transform;
		GUIText text1 = GameObject.FindGameObjectWithTag("achievementText1").guiText, text2 = GameObject.FindGameObjectWithTag("achievementText2").guiText;
		Game.Tap(hud.Find("achieveButton").gameObject);
		Assert.True(mainCamera.isAchieveOn);
		Assert.Equal(new[] { "CHOOSE AN ACHIEVEMENT", "TO SEE ITS DESCRIPTION" }, new[] { text1.text, text2.text });
		Assert.Equal(new Vector3(0, 1.435f, -2.5f), hud.Find("achievements").localPosition);
		Assert.Same(CubeMain, hud.Find("achievements/tile1").renderer.sharedMaterial);
		Assert.NotSame(CubeMain, hud.Find("achievements/tile0").renderer.sharedMaterial);
		Assert.NotEqual(hud.Find("achievements/tile0").GetComponent<MeshFilter>().mesh.uv[0], hud.Find("achievements/tile2").GetComponent<MeshFilter>().mesh.uv[0]);

		// Tapping a badge writes its title and description into the two GUI texts and plays the
		// achievement sound.
		Game.Tap(hud.Find("achievements/tile2").gameObject);
		Assert.Equal("The Survivor", text1.text);
		Assert.StartsWith("Survive at least 500 cubes", text2.text);
		Assert.True(Game.Sound("achievementSound").isPlaying);

		Game.Tap(hud.Find("achieveBack").gameObject);
		Assert.False(mainCamera.isAchieveOn);
		// The view opens at local x 0 and is hidden at x 100; achieveBack clears isAchieveOn and
		// moves it back to 100.
		Assert.Equal(100f, hud.Find("achievements").localPosition.x);

		// The back key first closes the view, then goes to the title; from the credits it goes there too.
		Game.Tap(hud.Find("achieveButton").gameObject);
		StandIn.KeyUp(KeyCode.Escape);
		StandIn.Frame();
		Assert.Equal(100f, hud.Find("achievements").localPosition.x);
		Assert.Equal("BoxSelect", Application.loadedLevelName);
		StandIn.KeyUp(KeyCode.Escape);
		StandIn.Frame();
		Assert.Equal("Title", Application.loadedLevelName);
		Game.Screen("Credits", () => GameObject.FindGameObjectWithTag("MainCamera").AddComponent<mainCamera>());
		StandIn.KeyUp(KeyCode.Escape);
		StandIn.Frame();
		Assert.Equal("Title", Application.loadedLevelName);
	}
}

/// <summary>
/// Tests for the level select screens and the sphere shop: stars and locks on level boxes, endless
/// unlocks by kill count, and buying, unlocking and upgrading spheres.
/// </summary>
public class LevelSelectTests
{
	/// <summary>
	/// Builds the shop HUD under the given camera. The confirm box and both confirm button groups
	/// start at (50, 50), and the tests read x 50 as closed.
	/// </summary>
	static void Shop(GameObject camera)
	{
		camera.name = "mainCameraLevelSelect";
		camera.AddComponent<mainCamera>();
		GameObject hud = Game.Make("HUD", new Vector3(0, 0, 4), "Untagged", 0, camera.transform);
		GameObject confirmBox = Game.Make("confirmBox", new Vector3(50, 50, -2.5f), "Untagged", 0, hud.transform);
		Game.Icons(confirmBox, "buy", "questionBlue", "cantAfford");
		Game.Make("confirmBoxes", new Vector3(0, 0, -2.5f), "Untagged", 0, hud.transform);
		Game.Make("confirmBoxesText", Vector3.zero, "confirmBoxesText");
		GameObject left = Game.Make("confirmButtonsLeft", new Vector3(50, 50, -2.5f), "Untagged", 0, hud.transform);
		Game.Box("buttonCancel", new Vector3(.3f, -1.3f, 0), new Vector3(.2f, .2f, .1f), "Untagged", 11, left.transform).AddComponent<closeConfirm>();
		GameObject right = Game.Make("confirmButtonsRight", new Vector3(50, 50, -2.5f), "Untagged", 0, hud.transform);
		Game.Box("buttonConfirm", new Vector3(-.3f, -1.3f, 0), new Vector3(.2f, .2f, .1f), "Untagged", 11, right.transform).AddComponent<buyConfirm>();
		GameObject buttons = Game.Make("buyButtons", Vector3.zero, "Untagged", 0, hud.transform);
		GameObject money = Game.Make("moneyPoints", new Vector3(0, 2, 0), "Untagged", 0, buttons.transform);
		Game.Digits(money, 6);
		money.AddComponent<moneyPoints>();
		string[] names = { "buttonNormal", "buttonHeavy", "buttonSplode", "buttonHoming", "buttonSlow", "buttonDecoy" };
		for (int i = 0; i < names.Length; i++) {
			GameObject button = Game.Box(names[i], new Vector3(-2.5f + i, -1.5f, 0), new Vector3(.3f, .3f, .1f), "Untagged", 11, buttons.transform);
			button.AddComponent<Animation>();
			GameObject count = Game.Make("sphereCount", Vector3.zero, "Untagged", 0, button.transform);
			count.AddComponent<MeshFilter>().sharedMesh = Game.Quad();
			count.AddComponent<Renderer>();
			// Every buy button gets the same three icon names and an unlock child with two icons;
			// buySphere chooses which of them to show.
			Game.Icons(button, "buyPrice", "buttonNormalSplitter", "buttonNormalSplitter2");
			Game.Icons(Game.Make("unlock", Vector3.zero, "Untagged", 0, button.transform), "unlockBlue", "unlockBlue2");
			button.AddComponent<buySphere>();
		}
		GameObject achievement = Game.Make("achievement", Vector3.zero, "achievement");
		achievement.AddComponent<achieve>();
		Game.Make("achievementBadge", Vector3.zero, "Untagged", 0, achievement.transform).AddComponent<MeshFilter>().sharedMesh = Game.Quad();
		Game.Make("achievementText", Vector3.zero, "achievementText").AddComponent<GUIText>();
	}

	/// <summary>
	/// Builds the shop first and then runs more, so each test can add its own boxes to the same
	/// scene.
	/// </summary>
	static void LevelSelect(System.Action more)
	{
		Game.Screen("LevelSelect", () => { Shop(GameObject.FindGameObjectWithTag("MainCamera")); more(); });
	}

	/// <summary>
	/// True when the named child of the named box is being drawn.
	/// </summary>
	static bool Shown(string box, string icon) { return GameObject.Find(box).transform.Find(icon).renderer.enabled; }

	[Fact]
	public void TheLevelBoxesShowTheirStarsAndOpenAfterTheLevelBefore()
	{
		Game.Reset();
		Game.Managers("BoxSelect");
		GameManager game = GameManager.instance;
		game.boxSelected = 2;
		// In box 2, level n reads LevelStars[10 + n], so cube1 has 2 stars, cube2 3, cube3 4
		// (perfect) and cube4 0. A level opens once the level before it has stars, so cube4 is
		// open and cube5 stays locked.
		game.LevelStars[10] = 1; game.LevelStars[11] = 2; game.LevelStars[12] = 3; game.LevelStars[13] = 4;
		LevelSelect(() => {
			for (int i = 1; i <= 5; i++) Game.LevelBox(i, new Vector3(-4 + 2 * i, 1, 0));
			Game.LevelBox(10, new Vector3(0, -2, 0));
			// cube6 is given a Rigidbody above the "floor" box added below.
			Game.LevelBox(6, new Vector3(2, -2, 0)).gameObject.AddComponent<Rigidbody>();
			Game.Box("floor", new Vector3(2, -4, 0), new Vector3(20, 1, 20), "floor");
		});
		// The star icons are checked by name: two stars show star1 and star3 but not star2, three
		// stars show all three, and four stars show starPerfect instead.
		Assert.True(Shown("cube1", "star1") && Shown("cube1", "star3") && !Shown("cube1", "star2"));
		Assert.True(Shown("cube2", "star1") && Shown("cube2", "star2") && Shown("cube2", "star3"));
		Assert.True(Shown("cube3", "starPerfect") && !Shown("cube3", "star2"));
		Assert.True(Shown("cube4", "play") && !Shown("cube4", "locked"));
		Assert.True(Shown("cube5", "locked") && !Shown("cube5", "digit") && !Shown("cube5", "play"));
		// cube10 is locked because LevelStars[19] was never set.
		Assert.True(Shown("cube10", "locked") && !Shown("cube10", "digit0"));

		// Tapping a locked box leaves the screen as it is; after a second a large cube sound plays
		// with volume 0.3 and its second voice at 0.1.
		Game.Tap(GameObject.Find("cube5"));
		StandIn.Frame();
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		StandIn.Run(1);
		Assert.True(Game.Sound("cubeLargeSound1").isPlaying);
		Assert.Equal(0.3f, Game.Sound("cubeLargeSound1").volume);
		Assert.Equal(0.1f, Game.Sound("cubeLargeSound2").volume);
		Game.Tap(GameObject.Find("cube4"));
		StandIn.Frame();
		// An open box loads "Level<box>_<level>" and records the box and level in currentBox and
		// currentLevel.
		Assert.Equal("Level2_4", Application.loadedLevelName);
		Assert.Equal(new[] { 2, 4 }, new[] { game.currentBox, game.currentLevel });
	}

	[Fact]
	public void TheEndlessModesOpenByKillCount()
	{
		Game.Reset();
		Game.Managers("BoxSelect");
		GameManager game = GameManager.instance;
		game.boxSelected = -1;
		// Endless mode 2 opens from KillCounts[1] and mode 3 from KillCounts[2]. With 150 mode 2
		// is locked and shows -1 as its score; with 520 mode 3 is open with a score of 0.
		game.KillCounts[1] = 150;
		game.KillCounts[2] = 520;
		Game.Screen("LevelSelectEndless", () => { for (int i = 1; i <= 3; i++) Game.EndlessBox(i, new Vector3(-4 + 2 * i, 0, 0)); });
		Assert.Equal(150, Game.Number(GameObject.Find("endless1").transform.Find("boxScore"), 0.051757812f));
		Assert.True(Shown("endless1", "high score") && Shown("endless1", "the") && !Shown("endless1", "tounlock"));
		Assert.True(Shown("endless2", "locked") && Shown("endless2", "numbertounlock") && !Shown("endless2", "word2"));
		Assert.Equal(-1, Game.Number(GameObject.Find("endless2").transform.Find("boxScore"), 0.051757812f));
		Assert.Equal(0, Game.Number(GameObject.Find("endless3").transform.Find("boxScore"), 0.051757812f));
		Game.Tap(GameObject.Find("endless2"));
		StandIn.Frame();
		Assert.Equal("LevelSelectEndless", Application.loadedLevelName);
		Game.Tap(GameObject.Find("endless3"));
		StandIn.Frame();
		Assert.Equal("Endless3", Application.loadedLevelName);
		Assert.Equal(new[] { -1, 3 }, new[] { game.currentBox, game.currentLevel });

		// Raising KillCounts[1] to 200 opens mode 2, and dropping KillCounts[2] to 0 locks mode 3,
		// so each threshold lies between the old and new values.
		game.KillCounts[2] = 0;
		game.KillCounts[1] = 200;
		Game.Screen("LevelSelectEndless", () => { for (int i = 1; i <= 3; i++) Game.EndlessBox(i, new Vector3(-4 + 2 * i, 0, 0)); });
		Assert.False(Shown("endless2", "locked"));
		Assert.True(Shown("endless3", "locked"));
	}

	static GameObject Button(string name) { return GameObject.Find("/mainCameraLevelSelect/HUD/buyButtons/" + name); }
	static GameObject Confirm() { return GameObject.Find("/mainCameraLevelSelect/HUD/confirmButtonsRight/buttonConfirm"); }
	static Transform ConfirmBox() { return GameObject.Find("/mainCameraLevelSelect/HUD/confirmBox").transform; }
	/// <summary>
	/// Reads the money counter; its display is capped, since 1234567 shows as 999999.
	/// </summary>
	static int Money() { return Game.Number(Button("moneyPoints").transform, 0.029296875f); }

	[Fact]
	public void TheShopUnlocksUpgradesAndSellsSpheres()
	{
		Game.Reset();
		Game.Managers("BoxSelect");
		GameManager game = GameManager.instance;
		game.totalMoneyPoints = 1234567;
		LevelSelect(() => { });
		Assert.Equal(999999, Money());

		game.totalMoneyPoints = 15000;
		// The Slow sphere costs more than 15000, so the confirm box shows cantAfford and the
		// confirm button stays at x 50, out of reach.
		Game.Tap(Button("buttonSlow"));
		Assert.True(mainCamera.isBuyOn);
		Assert.True(ConfirmBox().Find("cantAfford").renderer.enabled && !ConfirmBox().Find("buy").renderer.enabled);
		Assert.Equal(50f, Confirm().transform.parent.localPosition.x);
		Game.Tap(GameObject.Find("/mainCameraLevelSelect/HUD/confirmButtonsLeft/buttonCancel"));
		Assert.False(mainCamera.isBuyOn);
		Assert.Equal(50f, ConfirmBox().localPosition.x);

		Game.Tap(Button("buttonHeavy"));
		Assert.True(ConfirmBox().Find("buy").renderer.enabled && ConfirmBox().Find("questionBlue").renderer.enabled);
		// Unlocking Heavy costs 8000 (15000 to 7000). It sets sphereHeavyCount from -1 to 0, saves
		// that count, sets Achievements[2] and shows the count icon.
		Game.Tap(Confirm());
		Assert.Equal(0, game.sphereHeavyCount);
		Assert.Equal(7000, game.totalMoneyPoints);
		Assert.Equal(7000, Money());
		Assert.Equal(1, game.Achievements[2]);
		Assert.Equal(0, PlayerPrefs.GetInt("sphereHeavyCount"));
		Assert.True(Game.Sound("buySound1").isPlaying);
		Assert.True(Button("buttonHeavy").transform.Find("sphereCount").renderer.enabled);

		// Once unlocked, tapping Heavy buys one sphere straight away, with no confirm, for 800
		// (7000 to 6200).
		Game.Tap(Button("buttonHeavy"));
		Assert.Equal(1, game.sphereHeavyCount);
		Assert.Equal(6200, game.totalMoneyPoints);
		Assert.Equal(6200, Money());
		// 700 is below the 800 price, so the count stays at 1 and the cancel sound plays.
		game.totalMoneyPoints = 700;
		Game.Tap(Button("buttonHeavy"));
		Assert.Equal(1, game.sphereHeavyCount);
		Assert.True(Game.Sound("buttonCancelSound").isPlaying);

		// The normal sphere's upgrades: 10000, then 25000.
		game.totalMoneyPoints = 40000;
		Game.Tap(Button("buttonNormal"));
		Game.Tap(Confirm());
		// 40000 minus 10000 gives 30000 and level 2, which shows unlockBlue2; the next upgrade,
		// 30000 minus 25000, leaves 5000 at level 3 and sets Achievements[6].
		Assert.Equal(new[] { 2, 30000 }, new[] { game.sphereNormalLevel, game.totalMoneyPoints });
		Assert.True(Button("buttonNormal").transform.Find("unlock/unlockBlue2").renderer.enabled);
		Game.Tap(Button("buttonNormal"));
		Game.Tap(Confirm());
		Assert.Equal(new[] { 3, 5000 }, new[] { game.sphereNormalLevel, game.totalMoneyPoints });
		Assert.Equal(1, game.Achievements[6]);

		// With the buy box open the back key closes it; then it goes to the box select screen.
		Game.Tap(Button("buttonDecoy"));
		StandIn.KeyUp(KeyCode.Escape);
		StandIn.Frame();
		Assert.Equal(50f, ConfirmBox().localPosition.x);
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		StandIn.KeyUp(KeyCode.Escape);
		StandIn.Frame();
		Assert.Equal("BoxSelect", Application.loadedLevelName);
	}
}

/// <summary>
/// Single tests for the title logo, the credits screen, HUD placement, the FPS readout and the
/// audio visualiser, each built from bare objects.
/// </summary>
public class ScreenPieceTests
{
	[Fact]
	public void TheTitleAndCreditsPiecesDoTheirParts()
	{
		// logoTitle: a landing on the logo with its fading echo.
		Game.Reset();
		Game.Managers("Title");
		// The cube falls 3 units onto an object tagged titleLogo; the first giant sound must start
		// within 2 seconds at volume 0.6.
		GameObject falling = Game.Box("logoCube", new Vector3(0, 3, 0), Vector3.one);
		falling.AddComponent<Rigidbody>();
		falling.AddComponent<logoTitle>();
		Game.Box("logo", Vector3.zero, new Vector3(4, 1, 1), "titleLogo");
		Game.Until(() => Game.Sound("cubeGiantSound1").isPlaying, 2);
		Assert.Equal(0.6f, Game.Sound("cubeGiantSound1").volume);
		StandIn.Run(0.85f);
		// After 0.85 more seconds two echoes have played at 0.4 and 0.2, and the third is still
		// playing.
		Assert.Equal(new[] { 0.4f, 0.2f }, new[] { Game.Sound("cubeGiantSound2").volume, Game.Sound("cubeGiantSound3").volume });
		Assert.True(Game.Sound("cubeGiantSound3").isPlaying);

		// credits: the cubes' target, time at double speed, a heavy bounce when a cube hits it.
		Game.Screen("Credits", () => Game.Box("credits", new Vector3(0, 0, 5), Vector3.one).AddComponent<credits>());
		GameObject target = GameObject.Find("credits");
		// Adding credits makes its object LevelManager.enemyTarget; 0.2 seconds later time runs at
		// double speed.
		Assert.Same(target, LevelManager.enemyTarget);
		StandIn.Run(0.2f);
		Assert.Equal(2f, Time.timeScale);
		cubeEnemy cube = Game.Cube(cubeEnemy.CubeSize.small, new Vector3(5, 0, 5));
		StandIn.Frame();
		// The cube is moved onto the target one frame after it spawns, and the frame after that
		// must play the heavy bounce sound.
		cube.transform.position = target.transform.position;
		StandIn.Frame();
		Assert.True(Game.Sound("sphereBounceHeavySound1").isPlaying);

		// HUDRes: corner pieces at the HUD camera's viewport corners, rescaling on a 4:3 screen.
		Game.Reset();
		// Screen size is set before the managers load, so HUDRes lays out for 1024 by 768 (4:3).
		StandIn.ScreenSize(1024, 768);
		Game.Managers("Title");
		GameObject hudCamera = Game.Make("hudCamera", new Vector3(0, 0, -10), "HudCamera");
		hudCamera.AddComponent<Camera>();
		HUDRes upperRight = new GameObject("upperRight").AddComponent<HUDRes>();
		upperRight.isUpperRight = true;
		HUDRes logo = new GameObject("logo").AddComponent<HUDRes>();
		logo.isTitleLogo = true;
		HUDRes plain = new GameObject("plain").AddComponent<HUDRes>();
		StandIn.Frame();
		// An upper-right piece goes to the HUD camera's viewport corner (1, 1) at depth 0.5; on
		// 4:3 the title logo scales to 0.91, and a plain piece to 0.83 in x and y with z kept at
		// 1.
		Assert.Equal(hudCamera.camera.ViewportToWorldPoint(new Vector3(1, 1, .5f)), upperRight.transform.localPosition);
		Assert.Equal(new Vector3(.91f, .91f, .91f), logo.transform.localScale);
		Assert.Equal(new Vector3(.83f, .83f, 1), plain.transform.localScale);

		// HUDFPS: the frame rate every half second, green from 30, red from 10, black below.
		GameObject fps = new GameObject("fps");
		fps.AddComponent<GUIText>().material = new Material("font");
		fps.AddComponent<HUDFPS>();
		// At the default frame time, 0.6 seconds is enough for one half-second update, which reads
		// "60.00 FPS" in green.
		StandIn.Run(0.6f);
		Assert.Equal("60.00 FPS", fps.guiText.text);
		Assert.Equal(Color.green.g, fps.guiText.material.color.g);
		// 25 frames of 1/20 s span 1.25 s, so the readout becomes 20.00 FPS and turns red (at
		// least 10, below 30); 8 frames of 1/5 s (1.6 s) give 5 FPS, which shows black.
		for (int i = 0; i < 25; i++) StandIn.Frame(1 / 20f);
		Assert.Equal("20.00 FPS", fps.guiText.text);
		Assert.Equal(Color.red.r, fps.guiText.material.color.r);
		for (int i = 0; i < 8; i++) StandIn.Frame(1 / 5f);
		Assert.Equal(Color.black.r, fps.guiText.material.color.r);

		// audioVisualization: with no sound the colour cubes take their base tint.
		Material tint = new Material("tint");
		// All twelve colorCube objects share one material, so its colour after 0.2 seconds of
		// silence is the base tint: 0.68 in red and blue.
		for (int i = 0; i < 12; i++) Game.Make("colorCube" + i, Vector3.zero).AddComponent<Renderer>().sharedMaterial = tint;
		new GameObject("visualization").AddComponent<audioVisualization>();
		StandIn.Run(0.2f);
		Assert.Equal(0.68f, tint.color.r, 3);
		Assert.Equal(0.68f, tint.color.b, 3);
	}
}
