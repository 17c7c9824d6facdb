/*
 * Turns an upward drag on a launch pad into a launch of the current player sphere. OnTouchStart
 * records the touch time and viewport position. OnTouchEnd acts only when a sphere is set, its
 * state is readyToLaunch and the drag points up the screen. It then derives a clamped forward and
 * vertical force from the drag length and duration, scales it per sphere type, and applies it in
 * the camera parent's rotation. After a launch the pad moves offscreen and the lifter is sent
 * down. The lifter calls SetReadyToLaunch when it reaches the top, which arms the next sphere.
 */
using UnityEngine;
using System.Collections;

public class flickPad : MonoBehaviour {

	/// <summary>
	/// The two positions differ only in z, so hiding moves the pad far back instead of disabling
	/// it.
	/// </summary>
	private Vector3 onscreen = new Vector3(0, .99f, -2.52f);
	private Vector3 offscreen = new Vector3(0, .99f, -50f);

	public GameObject currentSphere;
	private playerSphere PS;

	private float flickStartTime;
	private Vector3 flickStartVector;
	private Vector3 deltaVector;
	private Vector3 forceVector;

	private GameObject mainCameraParent;

	private GameObject lifter;

	private float physicsMultiplier = .5f;

	private float flickTimeXStart;
	private float flickTimeMultiplier;

	private Vector3 currentTouchPos;
	
	void Start () {

		mainCameraParent = GameObject.FindGameObjectWithTag("mainCameraParent");

		lifter = GameObject.FindGameObjectWithTag("lifter");

		float w = Screen.width;
		float h = Screen.height;

		// A taller aspect ratio (for example 768/1024 = 0.75) gets a time base of 3 instead of
		// 2.5; the multiplier is the same either way.
		if (h/w >= 0.74f) {
			flickTimeXStart = 3f;
			flickTimeMultiplier = 3.2f;
		} else {
			flickTimeXStart = 2.5f;
			flickTimeMultiplier = 3.2f;
		}

		hideFlickPad();
	}

	public void OnTouchStart (float touchTime, Vector3 touchPosition) {
		flickStartTime = touchTime;

		flickStartVector = Camera.mainCamera.ScreenToViewportPoint(touchPosition);
	}

	void OnTouchEnd() {
		if (currentSphere != null) {
			// PS is only assigned in SetReadyToLaunch or by an earlier launch, so one of those
			// must have run for the current sphere before this check.
			if (PS.sphereState == playerSphere.SphereState.readyToLaunch ) {
				// Every release in tutorial steps above 0, except steps 12 and 13, advances the
				// tutorial.
				if (LevelManager.tutorialStep > 0 && LevelManager.tutorialStep != 12 && LevelManager.tutorialStep != 13) {
					GameObject tutorialGO = GameObject.FindGameObjectWithTag("tutorial");
					tutorial TUTScript = (tutorial)tutorialGO.GetComponent("tutorial");
					TUTScript.doTut();
				}

				//set points

				if (Input.touchCount > 0) {
					// Uses the first touch when there is one and otherwise the mouse position, so
					// the same path also works with a mouse.
					currentTouchPos = Input.GetTouch(0).position;
				} else {
					currentTouchPos = Input.mousePosition;
				}
				currentTouchPos = Camera.mainCamera.ScreenToViewportPoint(currentTouchPos);

				deltaVector = currentTouchPos - flickStartVector;

				// Only drags with zero or upward viewport y launch; a downward release leaves the
				// sphere ready.
				if (deltaVector.y >= 0) {

					Vector3 deltaVectorNormalized = deltaVector.normalized;
					// Viewport units run from 0 to 1, so a drag across half the screen height
					// gives magnitude 0.5 and fullForce 250.
					float fullForce = deltaVector.magnitude * 500;

					// A drag shorter than 0.02 viewport units drops its sideways part and launches
					// straight ahead.
					if (fullForce < 10) {
						deltaVectorNormalized = Vector3.forward;
					}

					float endTime = Time.fixedTime;

					// This is only a real duration if the caller's touchTime uses the same clock
					// as Time.fixedTime.
					float deltaTime = endTime - flickStartTime;

					// Faster flicks hit harder: a 0.25 s flick with base 3 gives 3 - 0.8 = 2.2,
					// while a flick of about 0.94 s or longer gives zero or less, which the clamp
					// below raises to 550.
					float timeCoefficient = flickTimeXStart - deltaTime*flickTimeMultiplier;

					float forwardForce = fullForce * timeCoefficient;

					// fullForce 250 gives 0.625, inside the 0.35 to 0.75 clamp applied below.
					float verticalForce = fullForce * .0025f;

					// sphere rb
					currentSphere.rigidbody.velocity = new Vector3(0, 0, 0);

					// The clamp runs before the per-type scaling, so heavy spheres end at 412.5 to
					// 825 and homing spheres at 632.5 to 1265.
					if (forwardForce < 550) {
						forwardForce = 550;
					}

					if (forwardForce > 1100) {
						forwardForce = 1100;
					}


					if (verticalForce <= .35f) {
						verticalForce = .35f;
					} 

					if (verticalForce >= .75f) {
						verticalForce = .75f;
					} 

					PS = (playerSphere)currentSphere.GetComponent("playerSphere");

					Vector3 cameraRot = mainCameraParent.transform.eulerAngles;

					if (PS.playerType == playerSphere.PlayerType.heavy) {

						AudioManager.instance.playSphereLaunchHeavySound();

						forwardForce = forwardForce * .75f;

						// The local vector (x, vertical, 1) times forwardForce is rotated by the
						// camera parent's angles so the launch follows the view. A heavy sphere
						// also gets a flatter arc (0.65 of the vertical), and physicsMultiplier
						// halves the result as a mass-independent velocity change.
						forceVector = Quaternion.Euler(cameraRot) * new Vector3(deltaVectorNormalized.x, verticalForce * .65f, 1) * forwardForce;

						currentSphere.rigidbody.AddForce(forceVector*physicsMultiplier, ForceMode.VelocityChange);

						/// EXTRA ROLL SPEED
						currentSphere.rigidbody.AddTorque(300, -10, 0);

					} else if (PS.playerType == playerSphere.PlayerType.homing) {

						AudioManager.instance.playSphereLaunchSound();

						forwardForce = forwardForce * 1.15f;

						forceVector = Quaternion.Euler(cameraRot) * new Vector3(deltaVectorNormalized.x, verticalForce, 1) * forwardForce;

						currentSphere.rigidbody.AddForce(forceVector*physicsMultiplier, ForceMode.VelocityChange);

						currentSphere.rigidbody.AddTorque(30, -10, 0);

					}else {

						AudioManager.instance.playSphereLaunchSound();

						forceVector = Quaternion.Euler(cameraRot) * new Vector3(deltaVectorNormalized.x, verticalForce, 1) * forwardForce;

						currentSphere.rigidbody.AddForce(forceVector*physicsMultiplier, ForceMode.VelocityChange);
						currentSphere.rigidbody.AddTorque(30, -10, 0);
					}

					PS.sphereState = playerSphere.SphereState.launched;
					PS.startFade();

					// Clearing the sphere makes later releases do nothing until a new sphere is
					// assigned.
					currentSphere = null;

					hideFlickPad();
					StartCoroutine(LowerLift());
				}
			}
		}
	}

	void OnTouchDrag() {
	}

	void hideFlickPad() {
		this.transform.localPosition = offscreen;
	}

	public void showFlickPad() {
		this.transform.localPosition = onscreen;
	}

	public void SetReadyToLaunch() {
	

		if (currentSphere != null) {
			PS = (playerSphere)currentSphere.GetComponent("playerSphere");
			PS.sphereState = playerSphere.SphereState.readyToLaunch;
		}
	}

	/// <summary>
	/// The lift starts down 0.2 s after launch; lifter's Update reads liftDir -1 as descend.
	/// </summary>
	IEnumerator LowerLift () {
		yield return new WaitForSeconds(0.2f);
		lifter LF = (lifter)lifter.GetComponent("lifter");
		LF.liftDir = -1;
	}
}
