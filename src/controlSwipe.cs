/*
 * Same as the invert button but stores swipeOrTilt as 1, the value LoadGame also picks when no
 * choice is saved; afterwards the chooser is hidden and the title buttons are restored.
 */
using UnityEngine;

public class controlSwipe : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	void OnTouchStart(){
	}
	
	void OnTouchEnd(){
		Time.timeScale=1.6f;
		AudioManager.instance.playButtonSound();
		GameManager.instance.swipeOrTilt=1;
		// Saving writes the swipeOrTilt key, so controlSelect no longer shows the chooser on later
		// starts until storage is wiped.
		GameManager.instance.SaveGame();
		GameObject m = GameObject.FindGameObjectWithTag("mainCameraParent");
		mainCamera mainCamera1 = (mainCamera) m.GetComponent("mainCamera");
		mainCamera1.setSwipeOrTilt();
		GameObject c = GameObject.FindGameObjectWithTag("controlText");
		c.transform.position = new Vector3(50,0,0);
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
