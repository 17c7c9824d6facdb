/*
 * Control choice button that stores swipeOrTilt as 2. On release it saves and tells the main
 * camera to reread the setting. It then undoes the first-run layout controlSelect builds: the
 * prompt text moves aside, the title groups turn back from 180 to 0 degrees about Y, and play
 * returns from z -52.5 to -2.5.
 */
using UnityEngine;

public class controlInvert : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}

	void OnTouchStart(){
	}
	
	void OnTouchEnd(){
		Time.timeScale=1.6f;
		AudioManager.instance.playButtonSound();
		GameManager.instance.swipeOrTilt=2;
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
