/*
 * Sets the time scale for each scene, steers the camera by device tilt or by swipe, and routes the
 * back key to each scene's cancel or menu action. Tilt mode (swipeOrTilt 0) calibrates against the
 * accelerometer after 1 s. From then on, each frame low-pass filters the calibrated reading into
 * clamped pitch and yaw. Swipe modes 1 and 2 rotate the camera only through turnCamera. The public
 * static flags tell the back key whether an overlay is open and should be closed first. An enemy
 * hit costs a life and starts shakeCam, which pauses both steering modes while it runs.
 */
using UnityEngine;
using System.Collections;

public class mainCamera : MonoBehaviour {

	private float inputX;
	private float inputY;
	private float inputZ;
	private float inputStaticZ;

	/// <summary>
	/// 1/60 divided by 0.75 is about 0.022, so each frame moves the filtered value about 2.2% of
	/// the way to the new reading.
	/// </summary>
	private float AccUpdateInterval = 1.0f / 60.0f;
	private float LowPassKernalWidth = 0.75f;
	private float LowPassFilterFactor;
	private float LowPassValueX;
	private float LowPassValueY;
	private float LowPassValueZ;

	private Quaternion calibratedQuat;
	private Vector3 theFixedAcc;
	private Vector3 accSnapshot;
	/// <summary>
	/// Used as a flag: tilt steering runs only once this equals 1.
	/// </summary>
	private float isCalibrated;
	private bool isInvertedZ;
	private bool isShakeCam;

	/// <summary>
	/// 0 is tilt; 1 and 2 are swipe modes whose yaw directions are opposite.
	/// </summary>
	private int swipeOrTilt;

	private float turnSens = 0.18f;
	private float turnY;
	private float turnX;
	private float newY;
	private float newX;

	/// <summary>
	/// Pitch and yaw limits in degrees, used by both tilt and swipe steering.
	/// </summary>
	private float maxX = 30f;
	private float minX = -15f;
	private float maxY = 40f;
	private float minY = -40f;

	GameObject exitButtonsLeft;
	GameObject exitButtonsRight;

	Vector3 leftWS;
	Vector3 leftPos;
	Vector3 rightWS;
	Vector3 rightPos;

	public static bool isExitOn = false;

	public static bool isMenuOn = false;
	public static bool isBuyOn = false;
	public static bool isAchieveOn = false;
	public static bool isTutOn = false;

	public GameObject livesShatter;

	private string levelName;

	GameObject tutorialGO;
	tutorial TUT;
	GameObject menuPause;
	menuPause MP;
	GameObject menuClose;
	menuPause MC;
	GameObject achieveBack;
	achieveBack AB;
	GameObject closeConfirm;
	closeConfirm CC;
	GameObject exitNo;
	exitNo EN;

	void Start () {

		// With no stored swipeOrTilt key the title scene freezes time at scale 0; otherwise it
		// runs at 1.6. The gameplay camera uses a 0.04 physics step.
		if (this.gameObject.name == "mainCameraTitle") {
			if (!PlayerPrefs.HasKey("swipeOrTilt")) {
				Time.timeScale = 0;
				Time.fixedDeltaTime = .02f;
			} else {
				Time.timeScale = 1.6f;
				Time.fixedDeltaTime = .02f;
			}
		} else 	if (this.gameObject.name == "mainCameraParent") {
			Time.timeScale = 1f;
			Time.fixedDeltaTime = .04f;
		} else {
			Time.timeScale = 1;
			Time.fixedDeltaTime = .02f;
		}

		LowPassFilterFactor = AccUpdateInterval / LowPassKernalWidth;
		// Keeps the authored roll angle so tilt steering does not change it.
		inputStaticZ = this.transform.localEulerAngles.z;

		swipeOrTilt = GameManager.instance.swipeOrTilt;

		StartCoroutine("waitToCalibrate");

		exitButtonsLeft = GameObject.FindGameObjectWithTag("exitButtonsLeft");
		exitButtonsRight = GameObject.FindGameObjectWithTag("exitButtonsRight");

		// Viewport corners at depth 0.5 give the world x of the left and right screen edges, where
		// the exit buttons are placed when the prompt opens.
		leftWS = Camera.mainCamera.ViewportToWorldPoint(new Vector3(0f,0f,.5f));
		leftPos = new Vector3(leftWS.x, 1.13559f, -2.5f);

		rightWS = Camera.mainCamera.ViewportToWorldPoint(new Vector3(1f,0f,.5f));
		rightPos = new Vector3(rightWS.x, 1.13559f, -2.5f);

		levelName = Application.loadedLevelName.ToString();

		// Each scene caches only the component its back-key branch uses. The order matters:
		// "LevelSelect" contains "Level" and must be matched before the gameplay test.
		if (Application.loadedLevelName == "Title") {
			exitNo = GameObject.Find("/mainCameraTitle/HUD/exitButtonsLeft/buttonCancel");
			EN = (exitNo)exitNo.GetComponent("exitNo");
		} else  if (Application.loadedLevelName == "LevelSelect" || Application.loadedLevelName == "LevelSelectEndless") {
			closeConfirm = GameObject.Find("/mainCameraLevelSelect/HUD/confirmButtonsLeft/buttonCancel");
			CC = (closeConfirm)closeConfirm.GetComponent("closeConfirm");
		} else if (Application.loadedLevelName == "BoxSelect") {
			achieveBack = GameObject.FindGameObjectWithTag("achieveBack");
			AB = (achieveBack)achieveBack.GetComponent("achieveBack");			
		} else if (levelName.Contains("Level") || levelName.Contains("Endless")) {
			menuPause = GameObject.Find("/mainCameraParent/HUD/menu/menuPause");
			MP = (menuPause)menuPause.GetComponent("menuPause");
			menuClose = GameObject.Find("/mainCameraParent/HUD/menu/menuClose");
			MC = (menuPause)menuClose.GetComponent("menuPause");
			tutorialGO = GameObject.FindGameObjectWithTag("tutorial");
			TUT = (tutorial)tutorialGO.GetComponent("tutorial");
		}
	}
	
	void Update () {
		// The Escape key stands in for the back key on Android and in the editor.
		if (Application.platform == RuntimePlatform.Android || Application.isEditor) {
			if (Input.GetKeyUp(KeyCode.Escape)) {
				if (Application.loadedLevelName == "Title") {
					// The first press shows the exit prompt; a second press triggers its cancel
					// button.
					if (isExitOn) {
						EN.OnTouchEnd();
						isExitOn = false;
					} else if (!isExitOn) {
						GameManager.instance.guiText.text = "EXIT?";
						exitButtonsLeft.transform.localPosition = leftPos;
						exitButtonsRight.transform.localPosition = rightPos;
						isExitOn = true;
					}
				} else if (Application.loadedLevelName == "BoxSelect" || Application.loadedLevelName == "Credits") {
					if (isAchieveOn) {
						AB.OnTouchEnd();
						isAchieveOn = false;
					} else if (!isAchieveOn) {
						Application.LoadLevel("Title");
					}
				} else if (Application.loadedLevelName == "LevelSelect" || Application.loadedLevelName == "LevelSelectEndless") {
					if (isBuyOn) {
						CC.OnTouchEnd();
						isBuyOn = false;
					} else if (!isBuyOn) {
						Application.LoadLevel("BoxSelect");
					}
				} else if (levelName.Contains("Level") || levelName.Contains("Endless")) {
					// Order of priority: close the tutorial, else close an open menu, else open
					// the pause menu.
					if (isTutOn) {
						AudioManager.instance.playButtonCancelSound();
						TUT.endTut();
					} else if (isMenuOn) {
						MC.OnTouchEnd();
					} else if (!isMenuOn) {
						MP.OnTouchEnd();
					}
				}
			}
		}

		if (swipeOrTilt == 0 && isCalibrated == 1 && !isShakeCam) {

			theFixedAcc = FixAcc(Input.acceleration);
			LowPassValueX = Mathf.Lerp(LowPassValueX, theFixedAcc.x, LowPassFilterFactor);
			LowPassValueY = Mathf.Lerp(LowPassValueY, theFixedAcc.y, LowPassFilterFactor);
			LowPassValueZ = Mathf.Lerp(LowPassValueY, theFixedAcc.z, LowPassFilterFactor);


			// A filtered reading of 0.2 gives 18 degrees of pitch, which is then clamped to the
			// range -15 to 30.
			inputX = LowPassValueX * 90;
			inputY = LowPassValueY * 180;
			// Yaw comes from the z channel, offset by 4 and clamped to plus or minus 40.
			inputZ = (LowPassValueZ * 180) + 4;

			if (inputX >= maxX) {
				inputX = maxX;
			} else if (inputX <= minX) {
				inputX = minX;
			}

			if (inputY >= maxY) {
				inputY = maxY;
			} else if (inputY <= minY) {
				inputY = minY;
			}

			if (inputZ >= maxY) {
				inputZ = maxY;
			} else if (inputZ <= minY) {
				inputZ = minY;
			}

			if (isInvertedZ) {
				// The sign flips when the calibration reading had z above 0.1.
				inputZ*= -1;
			}

			transform.localEulerAngles = new Vector3(inputX, inputZ, inputStaticZ);
		}

	}

	/// <summary>
	/// Reloads the mode and, for tilt, recalibrates at once against the current pose.
	/// </summary>
	public void setSwipeOrTilt() {

		swipeOrTilt = GameManager.instance.swipeOrTilt;

		if (swipeOrTilt == 0) {
			isCalibrated = 1;
			Calibrate ();
		}

	}

	public void Calibrate(){
		accSnapshot = Input.acceleration;
		// FixAcc applies the inverse, so the pose held at calibration reads as (0, 0, -1) and tilt
		// is measured relative to it.
		Quaternion rotateQuaternion = Quaternion.FromToRotation( new Vector3(0.0f, 0.0f, -1.0f), accSnapshot );
		calibratedQuat = Quaternion.Inverse(rotateQuaternion);

		if (Input.acceleration.z  > 0.1) {
			isInvertedZ = true;
		} else {
			isInvertedZ = false;
		}

	}

	Vector3 FixAcc(Vector3 acc){
		Vector3 fixedVector = calibratedQuat * acc;
		return fixedVector;
	}

	IEnumerator waitToCalibrate() {
		yield return new WaitForSeconds (1);
		isCalibrated = 1;
		Calibrate ();
	}

	public void turnCamera (float turnAmt, float tiltAmt) {

		if (swipeOrTilt >= 1 && !isShakeCam) {
			// Each call turns at most 40 degrees; a swipe amount of 100 gives 18.
			turnY = turnAmt * turnSens;

			if (turnY > maxY) {
				turnY = maxY;
			} 

			if (turnY < minY) {
				turnY = minY;
			}
		
			if (swipeOrTilt == 2) {
				newY = transform.eulerAngles.y + turnY;
			} else {
				newY = transform.eulerAngles.y - turnY;
			}
		
			// eulerAngles run from 0 to 360, so a negative yaw shows up above 180. Values between
			// 40 and 180 clamp to 40, values between 180 and 320 clamp to 320, and 350 (that is,
			// -10) stays.
			if (newY > maxY && newY < 180 ) {
				newY = maxY;
			} else if (newY < 360 + minY && newY > 180) {
				newY = 360 + minY;
			}
		
			turnX = tiltAmt * turnSens;

			if (turnX > maxX) {
				turnX = maxX;
			} 

			if (turnX < minX) {
				turnX = minX;
			}

			if (swipeOrTilt == 2) {
				newX = transform.eulerAngles.x + turnX;
			} else {
				newX = transform.eulerAngles.x + turnX;
			}
		
			// Same wraparound clamp for pitch: it is kept between 345 (-15) and 30.
			if (newX > maxX && newX < 180 ) {
				newX = maxX;
			} else if (newX < 360 + minX && newX > 180) {
				newX = 360 +minX;
			}

			// Roll is reset to 0 on every swipe turn.
			transform.eulerAngles = new Vector3(newX, newY, 0);
		}
	}

	// An enemy cube that reaches the camera takes a life; the last one ends the level or run.
	void OnCollisionEnter(Collision otherObject) {
		if (otherObject.gameObject.tag == "enemy") {
			LevelManager.levelLives--;
			AudioManager.instance.playDamageSound();
			shakeCam();
			if (livesShatter != null) {
				Instantiate(livesShatter, otherObject.transform.position, Quaternion.identity);
			}
			// Uses an exact test, so only the hit that brings lives to exactly zero stops spawning
			// and ends the game.
			if (LevelManager.levelLives == 0) {
				LevelManager.spawnActive = false;
				ScoreManager.instance.EndGame();
			}
		}
	}

	public void shakeCam () {
		StartCoroutine("shakeCamOn");
	}

	/// <summary>
	/// In swipe modes it copies the current swipe angles and a zero roll in so the shake centers on
	/// the current view. It then applies eight alternating, shrinking offsets 0.08 s apart, about
	/// 0.64 s in all, while isShakeCam blocks steering.
	/// </summary>
	IEnumerator shakeCamOn() {

		isShakeCam = true;

		if (swipeOrTilt != 0) {
			inputX = newX;
			inputZ = newY;
			inputStaticZ = 0;
		}

		transform.localEulerAngles = new Vector3(inputX + .5f, inputZ + 1, inputStaticZ + 1.5f);
		
		yield return new WaitForSeconds(0.08f);

		transform.localEulerAngles = new Vector3(inputX - .5f, inputZ - 1, inputStaticZ - 1.5f);

		yield return new WaitForSeconds(0.08f);

		transform.localEulerAngles = new Vector3(inputX + .4f, inputZ + .8f, inputStaticZ + 1.2f);
		
		yield return new WaitForSeconds(0.08f);
		
		transform.localEulerAngles = new Vector3(inputX - .4f, inputZ - .8f, inputStaticZ - 1.2f);

		yield return new WaitForSeconds(0.08f);

		transform.localEulerAngles = new Vector3(inputX + .3f, inputZ + .6f, inputStaticZ + .9f);

		yield return new WaitForSeconds(0.08f);

		transform.localEulerAngles = new Vector3(inputX - .3f, inputZ - .6f, inputStaticZ - .9f);

		yield return new WaitForSeconds(0.08f);

		transform.localEulerAngles = new Vector3(inputX + .2f, inputZ + .4f, inputStaticZ + .6f);
		
		yield return new WaitForSeconds(0.08f);
		
		transform.localEulerAngles = new Vector3(inputX - .2f, inputZ - .4f, inputStaticZ - .6f);

		yield return new WaitForSeconds(0.08f);

		isShakeCam = false;
	}
}
