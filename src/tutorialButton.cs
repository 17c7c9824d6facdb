/*
 * Ends the tutorial when a touch on this object is released, playing the cancel sound if its
 * renderer is visible and the normal button sound otherwise.
 */
using UnityEngine;

public class tutorialButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	private void OnTouchStart(){

	}	
	
	private void OnTouchEnd(){
		if (renderer.enabled){
            AudioManager.instance.playButtonCancelSound();
		} else {
            AudioManager.instance.playButtonSound();
		}
		GameObject tutorialGO = GameObject.FindGameObjectWithTag("tutorial");
		tutorial tutorialScript = (tutorial)tutorialGO.GetComponent("tutorial");
		tutorialScript.endTut();	
	}	

	private void OnTouchDrag(){
		
	}		

}
