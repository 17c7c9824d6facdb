/*
 * Toggles game audio when touched and shows the sibling "menuSoundOn" renderer only while audio is
 * on. Start syncs that indicator with the current setting.
 */
using UnityEngine;

public class audioButton : MonoBehaviour 
{
	void Start() {
		if (AudioManager.instance.audioOn)
		{
			transform.parent.Find("menuSoundOn").gameObject.renderer.enabled = true;
		}
		else if (!AudioManager.instance.audioOn)
		{
			transform.parent.Find("menuSoundOn").gameObject.renderer.enabled = false;
		}
	}
	
	void OnTouchStart()
	{
		if (AudioManager.instance.audioOn)
		{
			// The click is played before audio is switched off; switching it on plays no click.
			AudioManager.instance.playButtonSound();
			AudioManager.instance.SetAudio(0);
			transform.parent.Find("menuSoundOn").gameObject.renderer.enabled = false;
		}
		else if (!AudioManager.instance.audioOn)
		{
			AudioManager.instance.SetAudio(1);
			transform.parent.Find("menuSoundOn").gameObject.renderer.enabled = true;
		}
	}
	
	void OnTouchEnd()
	{
	}
	
	void OnTouchDrag()
	{
	}
}
