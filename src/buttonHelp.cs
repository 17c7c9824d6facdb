/*
 * Help button: on release it closes the menu through the menuPause script on the grandparent's
 * menuClose child, then restarts the tagged tutorial.
 */
using UnityEngine;

public class buttonHelp : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnTouchStart(){

	

	}
	
	void OnTouchEnd(){

		AudioManager.instance.playButtonSound();

		GameObject menuPauseObj = transform.parent.parent.Find("menuClose").gameObject;
		menuPause menuPauseScript = (menuPause)menuPauseObj.GetComponent("menuPause");
		menuPauseScript.OnTouchEnd();

		// The step is reset before doTut is called, so the tutorial reruns from step 1.
		LevelManager.tutorialStep = 1;

		GameObject tutorialObj = GameObject.FindGameObjectWithTag("tutorial");
		tutorial scriptInstance = (tutorial)tutorialObj.GetComponent("tutorial");
		scriptInstance.doTut();

	}
	
	void OnTouchDrag()
	{
		
	}

}
