/*
 * Audio toggle on the title screen that cycles the AudioManager's audioSet from 1 to 2 to 0 and
 * back to 1. It shows the titleMusicOn icon for 1, titleSoundOn for 2 and neither for 0. Start
 * sets the icons from the current value, and each release advances one step and updates them.
 */
using UnityEngine;

public class buttonSoundTitle : MonoBehaviour {

	private GameObject soundIcon;
	private GameObject musicIcon;
	
	// Use this for initialization
	void Start () {
	
		soundIcon = transform.parent.Find("titleSoundOn").gameObject;
		musicIcon = transform.parent.Find("titleMusicOn").gameObject;
				
		if(AudioManager.instance.audioSet==1){
			soundIcon.renderer.enabled=false;
			musicIcon.renderer.enabled=true;	
		}else if(AudioManager.instance.audioSet==2){
			soundIcon.renderer.enabled=true;
			musicIcon.renderer.enabled=false;
		}else if(AudioManager.instance.audioSet==0){
			soundIcon.renderer.enabled=false;
			musicIcon.renderer.enabled=false;
		}

	
	}

	void OnTouchStart(){
		animation.Play();
	}
	
	void OnTouchEnd(){
		if(AudioManager.instance.audioSet==1){ // music
			AudioManager.instance.playButtonSound();
			AudioManager.instance.SetAudio(2);
			soundIcon.renderer.enabled=true;
			musicIcon.renderer.enabled=false;
		}else if(AudioManager.instance.audioSet==2){ // silent
			AudioManager.instance.playButtonSound();
			AudioManager.instance.SetAudio(0);
			soundIcon.renderer.enabled=false;
			musicIcon.renderer.enabled=false;
		}else if(AudioManager.instance.audioSet==0){ // sound
			// The button sound is played only when leaving modes 1 and 2, not on this step.
			AudioManager.instance.SetAudio(1);
			soundIcon.renderer.enabled=false;
			musicIcon.renderer.enabled=true;
		}
	}

	void OnTouchDrag(){
	}		
}
