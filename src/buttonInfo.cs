/*
 * Plays the button sound and loads the Credits scene when a touch ends.
 */
using UnityEngine;

public class buttonInfo : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTouchStart(){
	}
	
	void OnTouchEnd(){
		AudioManager.instance.playButtonSound();
		Application.LoadLevel("Credits");
	}

	void OnTouchDrag(){
	}		
}
