/*
 * Touch button that animates on press, then on release plays a sound, calls LoadGame and loads the
 * BoxSelect scene.
 */
using UnityEngine;

public class buttonBack : MonoBehaviour {


	void Start () 
	{
	}
	void OnTouchStart()
	{
		animation.Play();
	}
	void OnTouchEnd()
	{
		AudioManager.instance.playButtonSound();
		GameManager.instance.LoadGame();
		Application.LoadLevel("BoxSelect");
	}
	void OnTouchDrag()
	{
	}

}
