/*
 * Restart button: on touch start it plays the sound, clears the endless save when currentBox is
 * -1, marks the menu closed and reloads the current scene asynchronously.
 */
using UnityEngine;
using System.Collections;

public class buttonRestart : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnTouchStart(){
		
		AudioManager.instance.playButtonSound();
		
		if( GameManager.instance.currentBox == -1 ){
			GameManager.instance.BlankEndlessSave();
		}

		mainCamera.isMenuOn = false;

		StartCoroutine(loadLevel());

	}

	IEnumerator loadLevel() {

		if( GameManager.instance.boxSelected > 0 ){
			// The scene name is built from box and level, for example box 2 level 5 gives
			// Level2_5.
			string thisLevel = "Level"+GameManager.instance.currentBox+"_"+GameManager.instance.currentLevel;
			
			AsyncOperation async = Application.LoadLevelAsync(thisLevel);
			yield return async;
		}else if( GameManager.instance.boxSelected < 0 ){
			// Endless scenes are named by level alone, such as Endless3. A boxSelected of zero
			// loads nothing.
			string thisLevel = "Endless"+GameManager.instance.currentLevel;
			
			AsyncOperation async = Application.LoadLevelAsync(thisLevel);
			yield return async;
			
		}

	}
	
	void OnTouchEnd(){
		
	}
	
	void OnTouchDrag()
	{
		
	}
	
}
