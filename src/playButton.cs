/*
 * Plays the button sound and loads the BoxSelect scene on release.
 */
using UnityEngine;

public class playButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	void OnTouchStart(){
	}
	
	void OnTouchEnd(){
		AudioManager.instance.playButtonSound();
		Application.LoadLevel("BoxSelect");
	}

	void OnTouchDrag(){
	}		
}
