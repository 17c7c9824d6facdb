/*
 * Tilt choice: stores swipeOrTilt as 0, saves, has the main camera apply it and restores the title
 * layout exactly as the swipe and invert buttons do.
 */
using UnityEngine;

public class controlTilt : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}

	void OnTouchStart(){
	}
	
	void OnTouchEnd(){
		Time.timeScale=1.6f;
		AudioManager.instance.playButtonSound();
		GameManager.instance.swipeOrTilt=0;
		GameManager.instance.SaveGame();
		GameObject m = GameObject.FindGameObjectWithTag("mainCameraParent");
		mainCamera mainCamera1 = (mainCamera) m.GetComponent("mainCamera");
		mainCamera1.setSwipeOrTilt();
		GameObject c = GameObject.FindGameObjectWithTag("controlText");
		c.transform.position = new Vector3(50,0,0);
		// transform.parent is the chooser that controlSelect brought to z -2.5; this sends it back
		// to z -50.
		transform.parent.transform.localPosition = new Vector3(0,0,-50);
		GameObject tL = transform.parent.parent.transform.Find("titleButtonsLeft").gameObject;
		GameObject tR = transform.parent.parent.transform.Find("titleButtonsRight").gameObject;
		GameObject tP = transform.parent.parent.transform.Find("titlePlay").gameObject;
		tL.transform.eulerAngles = new Vector3(0,0,355);
		tR.transform.eulerAngles = new Vector3(0,0,355);
		tP.transform.localPosition = new Vector3(tP.transform.localPosition.x,tP.transform.localPosition.y,-2.5f);

	}

	void OnTouchDrag(){
	}		
}
