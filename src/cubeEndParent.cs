/*
 * The result of a finished level or endless run, on both prefabs that ScoreManager.EndGame
 * instantiates (cubeEndParent and cubeEndParentEndless). At start it stops spawning, records the
 * result in GameManager (stars and score of a passed level, or the best endless kill count), pays
 * the level score into the money, awards the end-of-level achievements and saves. Then it shows the
 * score, the rank bars and a star bling per star, and turns the HUD's ball buttons away and the pass
 * or fail buttons in.
 */
using UnityEngine;
using System.Collections;

public class cubeEndParent : MonoBehaviour {

	private int stars;
	private bool passed;

	void Start () {
		LevelManager.spawnActive = false;
		GameManager GM = GameManager.instance;
		int baselineScore = ScoreManager.instance.baselineScore;
		if (baselineScore < 1) baselineScore = 1;

		if (GM.boxSelected > 0) {
			passed = LevelManager.levelLives > 0;
			if (passed) {
				// the average combo multiplier; 4 is the perfect star
				stars = LevelManager.levelScore / baselineScore;
				if (stars < 1) stars = 1;
				if (stars > 4) stars = 4;
				int theIndex = (GM.currentBox - 1) * 10 + GM.currentLevel;
				if (stars > GM.LevelStars[theIndex]) GM.LevelStars[theIndex] = stars;
				if (LevelManager.levelScore > GM.PlayerScores[theIndex]) GM.PlayerScores[theIndex] = LevelManager.levelScore;
			}
		} else if (GM.boxSelected < 0) {
			if (LevelManager.levelKillCount > GM.KillCounts[GM.currentLevel]) GM.KillCounts[GM.currentLevel] = LevelManager.levelKillCount;
			GM.BlankEndlessSave();
		}

		GM.totalMoneyPoints += LevelManager.levelScore;
		checkAchievements();
		GM.SaveGame();

		scoreParent SP = GetComponentInChildren<scoreParent>();
		if (GM.boxSelected > 0) {
			SP.ShowScore(LevelManager.levelScore);
		} else {
			SP.ShowScore(LevelManager.levelKillCount);
		}
		GetComponentInChildren<rankBarGrey>().rankStarted = true;
		GetComponentInChildren<rankBar>().startBar(LevelManager.levelScore / (5f * baselineScore));
		StartCoroutine(starBling());

		HUD hud = (HUD)FindObjectOfType(typeof(HUD));
		if (passed) {
			hud.rotateButtons(-1, 1, 0);
		} else {
			hud.rotateButtons(-1, 0, 1);
		}
	}

	IEnumerator starBling() {
		for (int i = 0; i < stars; i++) {
			AudioManager.instance.playStarBlingSound();
			yield return new WaitForSeconds(0.4f);
		}
	}

	void checkAchievements() {
		GameManager GM = GameManager.instance;

		int totalStars = 0;
		int perfectLevels = 0;
		int totalScore = 0;
		for (int x = 1; x < GM.LevelStars.Length; x++) {
			if (GM.LevelStars[x] == 4) {
				totalStars += 3;
				perfectLevels++;
			} else {
				totalStars += GM.LevelStars[x];
			}
			totalScore += GM.PlayerScores[x];
		}
		award(7, totalStars >= 10);
		award(8, totalStars >= 30);
		award(9, totalStars >= 60);
		award(10, totalStars >= 90);
		award(11, perfectLevels >= 1);
		award(12, perfectLevels >= 4);
		award(13, perfectLevels >= 10);
		award(14, perfectLevels >= 30);

		int othersUsed = LevelManager.sphereBoomUsed + LevelManager.sphereHeavyUsed + LevelManager.sphereHomingUsed + LevelManager.sphereIceUsed;
		award(24, passed && othersUsed + LevelManager.sphereNormalUsed + LevelManager.sphereDecoyUsed == 1);
		award(26, passed && GM.currentBox == 2 && GM.currentLevel == 7 && othersUsed + LevelManager.sphereDecoyUsed == 0);
		award(30, passed && LevelManager.sphereDecoyUsed > 0 && othersUsed + LevelManager.sphereNormalUsed == 0);
		award(27, GM.totalMoneyPoints >= 100000);
		award(39, totalScore >= 1000000);
		award(40, GM.boxSelected > 0 && LevelManager.levelScore >= 100000);
		award(28, passed && LevelManager.levelLives == 1);
		award(42, GM.boxSelected < 0 && LevelManager.levelKillCount >= 500);
	}

	// Shows the achievement once, when it is earned and was not before.
	void award(int achieveNum, bool isEarned) {
		if (isEarned && GameManager.instance.Achievements[achieveNum] != 1) {
			GameObject achievement = GameObject.FindGameObjectWithTag("achievement");
			achieve achieveScript = (achieve)achievement.GetComponent("achieve");
			achieveScript.showAchievement(achieveNum);
		}
	}
}
