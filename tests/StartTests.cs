/*
 * Tests that bootstrapping keeps exactly one GameManager and one AudioManager alive across a level
 * load with title music playing. They also check that asking for AudioManager.instance in an empty
 * scene creates one whose sounds play, and that progress saved by one GameManager is read back by
 * a newly added one. Each test calls Game.Reset before touching any manager.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void BootstrapMakesOneOfEachManagerAndBothSurviveALoad()
	{
		Game.Reset();
		// Both scenes run Game.Bootstrap, so loading BoxSelect bootstraps a second time while the
		// Title managers still exist.
		StandIn.AddScene("Title", () => Game.Bootstrap());
		StandIn.AddScene("BoxSelect", () => Game.Bootstrap());
		StandIn.Load("Title");
		StandIn.Frame();
		GameManager game = GameManager.instance;
		AudioManager audio = AudioManager.instance;
		Application.LoadLevel("BoxSelect");
		StandIn.Frame();
		StandIn.Frame();

		Assert.Equal("BoxSelect", Application.loadedLevelName);
		Assert.Null(GameObject.Find("bootstrap"));
		// Comparing with a one-element array checks both the count and that it is the same manager
		// captured in Title.
		Assert.Equal(new[] { game }, StandIn.FindAll<GameManager>());
		Assert.Equal(new[] { audio }, StandIn.FindAll<AudioManager>());
		Assert.True(Game.Sound("titleMusic").isPlaying);
	}

	[Fact]
	public void ASceneWithNoAudioManagerGetsOneWhoseSoundsPlayWithoutClips()
	{
		Game.Reset();
		AudioManager audio = AudioManager.instance;
		StandIn.Frame();
		audio.playButtonSound();

		Assert.Equal(new[] { audio }, StandIn.FindAll<AudioManager>());
		Assert.True(audio.transform.Find("titleMusic").audio.isPlaying);
		Assert.True(audio.transform.Find("buttonSound").audio.isPlaying);
	}

	[Fact]
	public void SavedProgressLoadsBackIntoAFreshGameManager()
	{
		Game.Reset();
		Game.Managers("Title");
		GameManager saved = GameManager.instance;
		saved.LevelStars[1] = 3; saved.LevelStars[40] = 4;
		saved.PlayerScores[2] = 1234;
		saved.Achievements[42] = 1;
		saved.KillCounts[3] = 250;
		// sphereDecoyCount is set to 0 so that a zero value must also round-trip.
		saved.sphereNormalLevel = 2; saved.sphereBoomCount = 5; saved.sphereDecoyCount = 0;
		saved.sphereHeavyCount = 1; saved.sphereIceCount = 2; saved.sphereHomingCount = 3;
		saved.swipeOrTilt = 2;
		saved.totalMoneyPoints = 4321; saved.totalKillCount = 77; saved.giantKillCount = 4;
		saved.SaveGame();

		// No load call is made, so the new GameManager must read the save when it is added.
		GameManager loaded = (GameManager)new GameObject("other").AddComponent(typeof(GameManager));

		Assert.Equal(saved.LevelStars, loaded.LevelStars);
		Assert.Equal(saved.PlayerScores, loaded.PlayerScores);
		Assert.Equal(saved.Achievements, loaded.Achievements);
		Assert.Equal(saved.KillCounts, loaded.KillCounts);
		Assert.Equal(new[] { 2, 5, 0, 1, 2, 3 }, new[] { loaded.sphereNormalLevel, loaded.sphereBoomCount, loaded.sphereDecoyCount, loaded.sphereHeavyCount, loaded.sphereIceCount, loaded.sphereHomingCount });
		Assert.Equal(2, loaded.swipeOrTilt);
		Assert.Equal(new[] { 4321, 77, 4 }, new[] { loaded.totalMoneyPoints, loaded.totalKillCount, loaded.giantKillCount });
	}
}
