/*
 * Cancel button of the quit prompt: plays the cancel sound, clears the GameManager's text, moves
 * both exit button groups to offScreen and clears mainCamera.isExitOn.
 */
using UnityEngine;

public class exitNo : MonoBehaviour {

	private Vector3 offScreen;
	private GameObject exitButtonsLeft;
	private GameObject exitButtonsRight;
	
	// Use this for initialization
	void Start () {
		offScreen = new Vector3(50.0f,1.13559f,-2.5f);
		exitButtonsLeft = GameObject.FindGameObjectWithTag("exitButtonsLeft");
		exitButtonsRight = GameObject.FindGameObjectWithTag("exitButtonsRight");
	}
	
	void OnTouchStart(){
	}
	
	public void OnTouchEnd(){
		AudioManager.instance.playButtonCancelSound();
		GameManager.instance.guiText.text = string.Empty;
		exitButtonsLeft.transform.localPosition = offScreen;
		exitButtonsRight.transform.localPosition = offScreen;
		mainCamera.isExitOn = false;
	}

	void OnTouchDrag(){
	}		
	
}
