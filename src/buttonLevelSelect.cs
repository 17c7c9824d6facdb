/*
 * On touch start, plays the button sound, clears the endless save when currentBox is -1, marks the
 * menu closed and loads a level-select scene in the background.
 */
using UnityEngine;
using System.Collections;

public class buttonLevelSelect : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnTouchStart(){
		
		AudioManager.instance.playButtonSound();
		
		if( GameManager.instance.currentBox == -1 ){
			GameManager.instance.BlankEndlessSave();
		}

		mainCamera.isMenuOn = false;

		StartCoroutine(loadMain());
		
	}

	IEnumerator loadMain() {

		// A positive boxSelected loads LevelSelect and a negative one loads LevelSelectEndless.
		// Zero loads nothing.
		if( GameManager.instance.boxSelected > 0 ){
			AsyncOperation async = Application.LoadLevelAsync("LevelSelect");
			yield return async;
		}else if( GameManager.instance.boxSelected < 0 ){
			AsyncOperation async = Application.LoadLevelAsync("LevelSelectEndless");
			yield return async;
		}
		
	}
	
	void OnTouchEnd(){

	}
	
	void OnTouchDrag()
	{
		
	}
	
}
