/*
 * Menu button that shows and changes the control mode kept in GameManager.swipeOrTilt. Start finds
 * five sibling sprites and draws the set for the current mode. A release plays the button sound,
 * swaps mode 1 and mode 2, and saves. It then redraws and tells the mainCamera component on the
 * mainCameraParent-tagged object to re-read the mode.
 */
using UnityEngine;

public class buttonCalibrateInvert : MonoBehaviour {

	int swipeOrTilt;
	GameObject menuCalibrate;
	GameObject menuSwipe;
	GameObject menuInvert;
	GameObject menuCalibrateText;
	GameObject menuInvertText;
	GameObject mainCameraParent;

	// Use this for initialization
	void Start () {

		// Each sibling must exist under the same parent, or Find returns null and .gameObject
		// throws.
		menuCalibrate = transform.parent.transform.Find("menuCalibrate").gameObject;
		menuSwipe = transform.parent.transform.Find("menuSwipe").gameObject;
		menuInvert = transform.parent.transform.Find("menuInvert").gameObject;
		menuCalibrateText = transform.parent.transform.Find("menuCalibrateText").gameObject;
		menuInvertText = transform.parent.transform.Find("menuInvertText").gameObject;

		setCalibrateInvert();

	}

	void OnTouchStart(){



	}
	
	void OnTouchEnd(){

		AudioManager.instance.playButtonSound();

		// Mode 0 is left unchanged, so a press in mode 0 only plays the sound, saves and redraws.
		if( swipeOrTilt == 0 ){


		}else if( swipeOrTilt == 1 ){



			GameManager.instance.swipeOrTilt = 2;

		}else{



			GameManager.instance.swipeOrTilt = 1;





		}



		GameManager.instance.SaveGame();

		setCalibrateInvert();

		mainCameraParent = GameObject.FindGameObjectWithTag("mainCameraParent");
		mainCamera scriptInstance = (mainCamera)mainCameraParent.GetComponent("mainCamera");
		scriptInstance.setSwipeOrTilt();


	}
	
	void OnTouchDrag()
	{
		
	}

	public void setCalibrateInvert(){

		// The stored mode is copied here so that OnTouchEnd tests the mode last drawn. Mode 0
		// shows the calibrate sprite and text, 1 shows invert, and any other value shows swipe
		// with the invert text.
		swipeOrTilt = GameManager.instance.swipeOrTilt;

		if( swipeOrTilt == 0 ){
			menuCalibrate.renderer.enabled = true;
			menuSwipe.renderer.enabled =  false;
			menuInvert.renderer.enabled =  false;
			menuCalibrateText.renderer.enabled =  true;
			menuInvertText.renderer.enabled =  false;
		}else if( swipeOrTilt == 1 ){
			menuCalibrate.renderer.enabled = false;
			menuSwipe.renderer.enabled =  false;
			menuInvert.renderer.enabled =  true;
			menuCalibrateText.renderer.enabled =  false;
			menuInvertText.renderer.enabled =  true;
		}else{
			menuCalibrate.renderer.enabled = false;
			menuSwipe.renderer.enabled =  true;
			menuInvert.renderer.enabled =  false;
			menuCalibrateText.renderer.enabled =  false;
			menuInvertText.renderer.enabled =  true;
		}


	}

}
