/*
 * One of the HUD's ball buttons. A release, while the lift is down and still and no sphere waits on
 * it, spends one sphere of the prefab's type (the normal sphere is never used up), puts a copy of
 * the prefab on the lift and starts the lift. Otherwise it plays the cancel sound.
 */
using UnityEngine;

public class buttonSphere : MonoBehaviour {

	public GameObject spherePrefab;

	private playerSphere.PlayerType sphereType;
	private GameObject lifterGO;
	private lifter LF;
	private flickPad FP;

	void Start () {
		playerSphere prefabScript = (playerSphere)spherePrefab.GetComponent("playerSphere");
		sphereType = prefabScript.playerType;
		lifterGO = GameObject.FindGameObjectWithTag("lifter");
		LF = (lifter)lifterGO.GetComponent("lifter");
		FP = (flickPad)GameObject.FindGameObjectWithTag("flickPad").GetComponent("flickPad");
	}

	void OnTouchStart() {
	}

	void OnTouchDrag() {
	}

	void OnTouchEnd() {
		if (LevelManager.liftPos == -1 && LF.liftDir == 0 && FP.currentSphere == null && spendSphere()) {
			Vector3 liftPos = lifterGO.transform.position;
			GameObject sphere = (GameObject)Instantiate(spherePrefab, new Vector3(liftPos.x, liftPos.y - .95f, liftPos.z), Quaternion.identity);
			playerSphere PS = (playerSphere)sphere.GetComponent("playerSphere");
			PS.sphereState = playerSphere.SphereState.lifting;

			FP.currentSphere = sphere;
			LevelManager.activeSphere = sphere;
			LF.liftDir = 1;
			FP.showFlickPad();
			AudioManager.instance.playLifterSound();

			// the tutorial steps that wait for a sphere to be chosen
			int step = LevelManager.tutorialStep;
			if (step == 2 || step == 4 || step == 6 || step == 8 || step == 10 || step == 14) {
				tutorial TUT = (tutorial)GameObject.FindGameObjectWithTag("tutorial").GetComponent("tutorial");
				TUT.doTut();
			}
		} else {
			AudioManager.instance.playButtonCancelSound();
		}
	}

	// Takes one sphere of this type from the level's and the player's counts; false when none is left.
	bool spendSphere() {
		if (sphereType == playerSphere.PlayerType.normal) {
			LevelManager.sphereNormalUsed++;
		} else if (sphereType == playerSphere.PlayerType.boom && LevelManager.sphereBoomCount > 0) {
			LevelManager.sphereBoomCount--;
			GameManager.instance.sphereBoomCount--;
			LevelManager.sphereBoomUsed++;
		} else if (sphereType == playerSphere.PlayerType.heavy && LevelManager.sphereHeavyCount > 0) {
			LevelManager.sphereHeavyCount--;
			GameManager.instance.sphereHeavyCount--;
			LevelManager.sphereHeavyUsed++;
		} else if (sphereType == playerSphere.PlayerType.homing && LevelManager.sphereHomingCount > 0) {
			LevelManager.sphereHomingCount--;
			GameManager.instance.sphereHomingCount--;
			LevelManager.sphereHomingUsed++;
		} else if (sphereType == playerSphere.PlayerType.ice && LevelManager.sphereIceCount > 0) {
			LevelManager.sphereIceCount--;
			GameManager.instance.sphereIceCount--;
			LevelManager.sphereIceUsed++;
		} else if (sphereType == playerSphere.PlayerType.decoy && LevelManager.sphereDecoyCount > 0) {
			LevelManager.sphereDecoyCount--;
			GameManager.instance.sphereDecoyCount--;
			LevelManager.sphereDecoyUsed++;
		} else {
			return false;
		}
		return true;
	}
}
