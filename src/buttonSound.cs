/*
 * Button that cycles AudioManager.audioSet from 1 to 2 to 0 and back to 1, showing the sibling
 * menuSoundOn and menuMusicOn icons to match.
 */
using UnityEngine;

public class buttonSound : MonoBehaviour {

	GameObject soundIcon;
	GameObject musicIcon;

	// Use this for initialization
	void Start () {

		soundIcon = transform.parent.Find("menuSoundOn").gameObject;
		musicIcon = transform.parent.Find("menuMusicOn").gameObject;

		// Setting 1 shows only the music icon, 2 only the sound icon and 0 neither. Any other
		// value leaves the renderers as they were.
		if( AudioManager.instance.audioSet == 1 ){
			soundIcon.renderer.enabled = false;
			musicIcon.renderer.enabled = true;
		}else if( AudioManager.instance.audioSet == 2 ){
			soundIcon.renderer.enabled= true;
			musicIcon.renderer.enabled = false;
		}else if( AudioManager.instance.audioSet == 0 ){
			soundIcon.renderer.enabled = false;
			musicIcon.renderer.enabled = false;
		}

	}

	void OnTouchStart(){

		

	}
	
	void OnTouchEnd(){

		// The button sound is played before SetAudio when leaving 1 or 2, and is not played when
		// leaving 0.
		if( AudioManager.instance.audioSet == 1 ){
			AudioManager.instance.playButtonSound();
			AudioManager.instance.SetAudio(2);
			soundIcon.renderer.enabled = true;
			musicIcon.renderer.enabled = false;
		}else if( AudioManager.instance.audioSet == 2 ){
			AudioManager.instance.playButtonSound();
			AudioManager.instance.SetAudio(0);
			soundIcon.renderer.enabled = false;
			musicIcon.renderer.enabled = false;
		}else if( AudioManager.instance.audioSet == 0 ){
			AudioManager.instance.SetAudio(1);
			soundIcon.renderer.enabled = false;
			musicIcon.renderer.enabled = true;
		}

	}
	
	void OnTouchDrag()
	{
		
	}

}
