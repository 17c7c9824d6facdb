/*
 * Runs a step-by-step tutorial on the first level of the first box, with the static
 * LevelManager.tutorialStep as the shared cursor. Start sets the cursor to 1 and calls doTut. Each
 * doTut call moves the tutorial objects to x = 0, hides the pause button and shows the hints for
 * the current step. Steps 1 to 14 then bump the cursor, so repeated calls walk through them in
 * order. Steps 1 and 13 skip themselves depending on the lifter state, and step 11 schedules its
 * own follow-up after eight seconds. endTut reverses the layout, restores the saved control mode
 * and sets the cursor back to 0.
 */
using UnityEngine;
using System.Collections;

public class tutorial : MonoBehaviour {


    void Start(){
		// The key joins box and level, so box 1 and level 1 give "Level1_1", the only value that
		// starts the tutorial. Box 1 with level 11 gives "Level1_11", which does not match, and
		// any non-matching level leaves tutorialStep untouched.
		string currentStage = "Level" + GameManager.instance.currentBox + "_" + GameManager.instance.currentLevel;
		if (currentStage == "Level1_1"){
	    	LevelManager.tutorialStep = 1;
			doTut();
		}
	}

	public void doTut(){
		// This static flag on mainCamera stays set for the whole tutorial, and endTut clears it.
		mainCamera.isTutOn = true;
		//get references to gameobjects - score and lives at upper left...
		GameObject tutText = GameObject.FindGameObjectWithTag("tutorialText");
		// These lookups run again on every call, so every named child must exist under its parent.
		// A missing one returns null from Find, and .gameObject then throws before any step is
		// drawn.
		GameObject tutTextMain = tutText.transform.Find("tutorialTextMain").gameObject;

        GameObject tutLowerLeft = transform.parent.transform.Find("tutorialLowerLeft").gameObject;
        GameObject tutArrow = tutLowerLeft.transform.Find("tutorialArrow").gameObject;

        GameObject tutUpperRight = transform.parent.transform.Find("tutorialUpperRight").gameObject;
        GameObject tutConfirm = tutUpperRight.transform.Find("buttonConfirm").gameObject;
        GameObject tutCancel = tutUpperRight.transform.Find("buttonCancel").gameObject;

        GameObject tutFinger = transform.Find("tutorialFinger").gameObject;
		GameObject tutLine = transform.Find("tutorialLine").gameObject;
		// Transform.Find searches only children, so this finds the nested child named
		// tutorialLine, not tutLine itself.
		GameObject tutSubline = tutLine.transform.Find("tutorialLine").gameObject;
		// A path that starts with / is resolved from a root object of the scene.
		GameObject pauseBtn = GameObject.Find("/mainCameraParent/HUD/menu/menuPause");
		GameObject scoreLivesGUI = GameObject.FindGameObjectWithTag("scoreLives");

		// This setup is shared by all steps: x = 0 undoes the x = 50 that endTut applies. The
		// rotations for the upper-right panel and the score/lives GUI are the reverse of those
		// endTut sets.
		tutText.transform.position = new Vector3(0, tutText.transform.position.y, tutText.transform.position.z);
		transform.localPosition = new Vector3(0, 1.285f, -2.5f);
        tutUpperRight.transform.localEulerAngles = new Vector3(0, 0, 0);
        scoreLivesGUI.transform.localEulerAngles = new Vector3(0, 180, 0);
        pauseBtn.renderer.enabled = false;

		// Each branch sets the hint text, the finger and line poses and which of confirm/cancel is
		// visible for one step. It then increments tutorialStep so the next doTut call shows the
		// following step.
		if (LevelManager.tutorialStep == 1){

			GameObject tutLifter = GameObject.FindGameObjectWithTag("lifter");
			lifter tutLifterScript = (lifter)tutLifter.GetComponent("lifter");
			// The step is skipped when liftPos is 1 and liftDir is not -1, or when liftDir is 1.
			// The cursor is then bumped and doTut recurses, so step 1 jumps to step 2 and the
			// shared setup runs a second time.
			if (LevelManager.liftPos == 1 && tutLifterScript.liftDir != -1){
				LevelManager.tutorialStep++;
				doTut();
			} else if (tutLifterScript.liftDir == 1){
				LevelManager.tutorialStep++;
				doTut();
			} else {
				//choose a sphere ...
				tutTextMain.guiText.text = "CHOOSE YOUR SPHERE BELOW.";
	            tutLowerLeft.transform.localEulerAngles = new Vector3(0, 180, 0);
                tutArrow.animation.Play();
	            tutConfirm.renderer.enabled = false;
	            tutCancel.renderer.enabled = true;
				tutFinger.animation.Stop();
				tutFinger.transform.localPosition = new Vector3(0, -1, 0);
				tutLine.transform.localPosition = new Vector3(0, -1, 0);
				tutSubline.renderer.enabled = false;
				tutLine.transform.eulerAngles = new Vector3(0, 180, 90);
				LevelManager.tutorialStep++;
			}



		} else if (LevelManager.tutorialStep == 2){

			//swipe to launch
			tutTextMain.guiText.text = "SWIPE TO LAUNCH SPHERE.";
            tutLowerLeft.transform.localEulerAngles = new Vector3(0, 0, 0);
			tutConfirm.renderer.enabled = false;
			tutCancel.renderer.enabled = true;
			tutFinger.animation.Play("tutorialFingerSlow");
			tutLine.transform.localPosition = new Vector3(0, -0.215f, 0);
			tutSubline.renderer.enabled = false;
			tutLine.transform.eulerAngles = new Vector3(0, 180, 90);
			LevelManager.tutorialStep++;

		} else if (LevelManager.tutorialStep == 3){
			//shoot

			tutLowerLeft.transform.localEulerAngles = new Vector3(0, 180, 0);
			tutArrow.animation.Play();
			tutConfirm.renderer.enabled = false;
			tutCancel.renderer.enabled = true;
			tutFinger.animation.Stop();
			tutFinger.transform.localPosition = new Vector3(0, -1, 0);
			tutLine.transform.localPosition = new Vector3(0, -1, 0);
			tutSubline.renderer.enabled = false;
			tutLine.transform.eulerAngles = new Vector3(0, 180, 90);
			LevelManager.tutorialStep++;

		} else if (LevelManager.tutorialStep == 4){
			//more power
			tutTextMain.guiText.text = "LONGER SWIPES = MORE POWER.";
			tutLowerLeft.transform.localEulerAngles = new Vector3(0, 0, 0);
			tutConfirm.renderer.enabled = false;
			tutCancel.renderer.enabled = true;
			tutFinger.animation.Play("tutorialFingerLong");
			tutLine.transform.localPosition = new Vector3(0, -0.215f, 0);
			tutSubline.renderer.enabled = true;
			tutLine.transform.eulerAngles = new Vector3(0, 180, 90);
			LevelManager.tutorialStep++;

		} else if (LevelManager.tutorialStep == 5){
			//shoot

			tutLowerLeft.transform.localEulerAngles = new Vector3(0, 180, 0);
			tutArrow.animation.Play();
			tutConfirm.renderer.enabled = false;
			tutCancel.renderer.enabled = true;
			tutFinger.animation.Stop();
			tutFinger.transform.localPosition = new Vector3(0, -1, 0);
			tutLine.transform.localPosition = new Vector3(0, -1, 0);
			tutSubline.renderer.enabled = false;
			tutLine.transform.eulerAngles = new Vector3(0, 180, 90);
			LevelManager.tutorialStep++;


		}  else if (LevelManager.tutorialStep == 6){
			//faster = more
			tutTextMain.guiText.text = "FASTER SWIPES = MORE POWER.";
			tutLowerLeft.transform.localEulerAngles = new Vector3(0, 0, 0);
			tutConfirm.renderer.enabled = false;
			tutCancel.renderer.enabled = true;
			tutFinger.animation.Play("tutorialFingerFast");
			tutLine.transform.localPosition = new Vector3(0, -0.215f, 0);
			tutSubline.renderer.enabled = true;
			tutLine.transform.eulerAngles = new Vector3(0, 180, 90);
			LevelManager.tutorialStep++;

		} else if (LevelManager.tutorialStep == 7){
			//shoot

			tutLowerLeft.transform.localEulerAngles = new Vector3(0, 180, 0);
			tutArrow.animation.Play();
			tutConfirm.renderer.enabled = false;
			tutCancel.renderer.enabled = true;
			tutFinger.animation.Stop();
			tutFinger.transform.localPosition = new Vector3(0, -1, 0);
			tutLine.transform.localPosition = new Vector3(0, -1, 0);
			tutSubline.renderer.enabled = false;
			tutLine.transform.eulerAngles = new Vector3(0, 180, 90);
			LevelManager.tutorialStep++;

		}  else if (LevelManager.tutorialStep == 8){
			//aim
			tutTextMain.guiText.text = "AIM BY SWIPING LEFT OR RIGHT.";
			tutLowerLeft.transform.localEulerAngles = new Vector3(0, 0, 0);
			tutConfirm.renderer.enabled = false;
			tutCancel.renderer.enabled = true;
			tutFinger.animation.Play("tutorialFingerRight");
			tutLine.transform.localPosition = new Vector3(0, -0.215f, 0);
			tutSubline.renderer.enabled = true;
			// The line's z rotation follows the demo direction: 120 with the rightward finger
			// here, 60 with the leftward finger in step 10, and 90 in every other step.
			tutLine.transform.eulerAngles = new Vector3(0, 180, 120);
			LevelManager.tutorialStep++;


		} else if (LevelManager.tutorialStep == 9){
			//shoot

			tutLowerLeft.transform.localEulerAngles = new Vector3(0, 180, 0);
			tutArrow.animation.Play();
			tutConfirm.renderer.enabled = false;
			tutCancel.renderer.enabled = true;
			tutFinger.animation.Stop();
			tutFinger.transform.localPosition = new Vector3(0, -1, 0);
			tutLine.transform.localPosition = new Vector3(0, -1, 0);
			tutSubline.renderer.enabled = false;
			tutLine.transform.eulerAngles = new Vector3(0, 180, 90);
			LevelManager.tutorialStep++;


		}  else if (LevelManager.tutorialStep == 10){
			//aim
			tutTextMain.guiText.text = "AIM BY SWIPING LEFT OR RIGHT.";
			tutLowerLeft.transform.localEulerAngles = new Vector3(0, 0, 0);
			tutConfirm.renderer.enabled = false;
			tutCancel.renderer.enabled = true;
			tutFinger.animation.Play("tutorialFingerLeft");
			tutLine.transform.localPosition = new Vector3(0, -0.215f, 0);
			tutSubline.renderer.enabled = true;
			tutLine.transform.eulerAngles = new Vector3(0, 180, 60);
			LevelManager.tutorialStep++;


		} else if (LevelManager.tutorialStep == 11){
			//tilt

			GameManager.instance.swipeOrTilt = 0;
			GameObject mainCameraParent = GameObject.FindGameObjectWithTag("mainCameraParent");
			mainCamera mainCameraScript = (mainCamera)mainCameraParent.GetComponent("mainCamera");
			mainCameraScript.setSwipeOrTilt();
			// This step advances on a timer: after eight seconds the coroutine calls doTut. The
			// cursor has already been bumped to 12 by then, so that call normally shows step 12.
			StartCoroutine("waitForTilting");

			tutTextMain.guiText.text = "TILT TO LOOK AROUND...";
			tutLowerLeft.transform.localEulerAngles = new Vector3(0, 0, 0);
			tutConfirm.renderer.enabled = false;
			tutCancel.renderer.enabled = true;
			tutFinger.animation.Stop();
			tutFinger.transform.localPosition = new Vector3(0, -1, 0);
			tutLine.transform.localPosition = new Vector3(0, -1, 0);
			tutSubline.renderer.enabled = false;
			tutLine.transform.eulerAngles = new Vector3(0, 180, 90);
			LevelManager.tutorialStep++;

		} else if (LevelManager.tutorialStep == 12){
			//drag

			GameManager.instance.swipeOrTilt = 1;
			GameObject mainCameraParent = GameObject.FindGameObjectWithTag("mainCameraParent");
			mainCamera mainCameraScript = (mainCamera)mainCameraParent.GetComponent("mainCamera");
			mainCameraScript.setSwipeOrTilt();

			tutTextMain.guiText.text = "OR DRAG TO LOOK AROUND.";
			tutLowerLeft.transform.localEulerAngles = new Vector3(0, 0, 0);
			tutConfirm.renderer.enabled = false;
			tutCancel.renderer.enabled = true;
			tutFinger.renderer.enabled = true;
			tutFinger.animation.Play("tutorialFingerDrag");
			tutLine.transform.localPosition = new Vector3(0, -1, 0);
			tutSubline.renderer.enabled = false;
			tutLine.transform.eulerAngles = new Vector3(0, 180, 90);
			LevelManager.tutorialStep++;


		} else if (LevelManager.tutorialStep == 13){
			//camera
			GameObject tutLifter = GameObject.FindGameObjectWithTag("lifter");
			lifter tutLifterScript = (lifter)tutLifter.GetComponent("lifter");
			// This uses the same lifter test as step 1. When it passes, step 13 is skipped and
			// step 14 shows the same text together with the finger demo.
			if (LevelManager.liftPos == 1 && tutLifterScript.liftDir != -1){
				LevelManager.tutorialStep++;
				doTut();
			} else if (tutLifterScript.liftDir == 1){
				LevelManager.tutorialStep++;
				doTut();
			} else {
				tutTextMain.guiText.text = "CAMERA ANGLE AFFECTS AIM.";
	            tutLowerLeft.transform.localEulerAngles = new Vector3(0, 180, 0);
                tutArrow.animation.Play();
	            tutConfirm.renderer.enabled = false;
	            tutCancel.renderer.enabled = true;
				tutFinger.animation.Stop();
				tutFinger.transform.localPosition = new Vector3(0, -1, 0);
				tutLine.transform.localPosition = new Vector3(0, -1, 0);
				tutSubline.renderer.enabled = false;
				tutLine.transform.eulerAngles = new Vector3(0, 180, 90);
				LevelManager.tutorialStep++;
			}

		}  else if (LevelManager.tutorialStep == 14){
			//aim again
			tutTextMain.guiText.text = "CAMERA ANGLE AFFECTS AIM.";
			tutLowerLeft.transform.localEulerAngles = new Vector3(0, 0, 0);
			tutConfirm.renderer.enabled = false;
			tutCancel.renderer.enabled = true;
			tutFinger.animation.Play("tutorialFingerLong");
			tutLine.transform.localPosition = new Vector3(0, -0.215f, 0);
			tutSubline.renderer.enabled = true;
			tutLine.transform.eulerAngles = new Vector3(0, 180, 90);
			LevelManager.tutorialStep++;


		} else if (LevelManager.tutorialStep == 15){
			//shoot
			tutTextMain.guiText.text = "DEFEAT THE CUBES!";
			tutLowerLeft.transform.localEulerAngles = new Vector3(0, 0, 0);
			tutConfirm.renderer.enabled = true;
			tutCancel.renderer.enabled = false;
			tutFinger.animation.Stop();
			tutFinger.transform.localPosition = new Vector3(0, -1, 0);
			tutLine.transform.localPosition = new Vector3(0, -1, 0);
			tutSubline.renderer.enabled = true;
			tutLine.transform.eulerAngles = new Vector3(0, 180, 90);
		}
	}


  public void endTut(){
    mainCamera.isTutOn = false;
    // The player's saved control mode overrides the 0 or 1 forced by steps 11 and 12.
    // PlayerPrefs.GetInt returns 0 when the key is absent.
    GameManager.instance.swipeOrTilt = PlayerPrefs.GetInt("swipeOrTilt");
    GameObject mainCameraParent = GameObject.FindGameObjectWithTag("mainCameraParent");
    mainCamera mainCameraScript = (mainCamera)mainCameraParent.GetComponent("mainCamera");
    mainCameraScript.setSwipeOrTilt();

    GameObject tutLowerLeft = transform.parent.transform.Find("tutorialLowerLeft").gameObject;
    GameObject tutUpperRight = transform.parent.transform.Find("tutorialUpperRight").gameObject;
	GameObject tutText = GameObject.FindGameObjectWithTag("tutorialText");
	GameObject pauseBtn = GameObject.Find("/mainCameraParent/HUD/menu/menuPause");
	GameObject scoreLivesGUI = GameObject.FindGameObjectWithTag("scoreLives");
    tutLowerLeft.transform.localEulerAngles = new Vector3(0, 0, 0);
    tutUpperRight.transform.localEulerAngles = new Vector3(0, 180, 0);
	tutText.transform.position = new Vector3(50, tutText.transform.position.y, tutText.transform.position.z);
	transform.localPosition = new Vector3(50, 1.285f, -2.5f);
	scoreLivesGUI.transform.localEulerAngles = new Vector3(0, 0, 0);
    pauseBtn.renderer.enabled = true;
	// Resetting to 0 stops a pending waitForTilting from advancing the tutorial, because that
	// coroutine checks for a positive step before calling doTut.
	LevelManager.tutorialStep = 0;
  }

	/// <summary>
	/// Started from step 11, this waits eight seconds and then calls doTut, unless endTut has set
	/// tutorialStep back to 0 in the meantime.
	/// </summary>
	IEnumerator waitForTilting() {
		yield return new WaitForSeconds(8);
		if (LevelManager.tutorialStep > 0){
			doTut();
		}
	}


}
