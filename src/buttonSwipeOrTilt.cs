/*
 * Toggles GameManager.swipeOrTilt between 0 and 1, saves it and redraws its own two sprites. It
 * then has the buttonCalibrate-tagged buttonCalibrateInvert and the mainCamera on mainCameraParent
 * re-read the mode. Both of these read GameManager, so the new value is stored before they are
 * called.
 */
using UnityEngine;

public class buttonSwipeOrTilt : MonoBehaviour {

	int swipeOrTilt;
	GameObject menuSwipeOn;
	GameObject menuTiltOn;
	GameObject buttonCalibrate;
	GameObject mainCameraParent;

	// Use this for initialization
	void Start () {

		menuSwipeOn = transform.parent.transform.Find("menuSwipeOn").gameObject;
		menuTiltOn = transform.parent.transform.Find("menuTiltOn").gameObject;

		setSwipeOrTilt();

	}

	void OnTouchStart(){



	}
	
	void OnTouchEnd(){

		AudioManager.instance.playButtonSound();

		// Only 0 becomes 1. Both 1 and 2 go back to 0, which drops the invert setting.
		if( swipeOrTilt == 0 ){

			GameManager.instance.swipeOrTilt = 1;

		}else{


			GameManager.instance.swipeOrTilt = 0;


		}


		GameManager.instance.SaveGame();

		setSwipeOrTilt();

		buttonCalibrate = GameObject.FindGameObjectWithTag("buttonCalibrate");
		buttonCalibrateInvert scriptInstance = (buttonCalibrateInvert)buttonCalibrate.GetComponent("buttonCalibrateInvert");
		scriptInstance.setCalibrateInvert();

		mainCameraParent = GameObject.FindGameObjectWithTag("mainCameraParent");
		mainCamera mainCameraScript = (mainCamera)mainCameraParent.GetComponent("mainCamera");
		mainCameraScript.setSwipeOrTilt();


	}
	
	void OnTouchDrag()
	{
		
	}

	public void setSwipeOrTilt(){

		swipeOrTilt = GameManager.instance.swipeOrTilt;
		
		// Mode 0 lights the tilt sprite and any other mode lights the swipe sprite.
		if( swipeOrTilt == 0 ){
			menuSwipeOn.renderer.enabled = false;
			menuTiltOn.renderer.enabled =  true;
		}else{
			menuSwipeOn.renderer.enabled = true;
			menuTiltOn.renderer.enabled =  false;
		}


	}


}
